// Starts the switcher stand-in (see Switcher.cs): dotnet run --project stubs/Switcher -- [address]
using Stubs;

string address = args.Length > 0 ? args[0] : "127.0.0.1";
var switcher = new Switcher(address);
switcher.LineReceived += Console.WriteLine;
switcher.Start();
Console.WriteLine($"Switcher stand-in listening on {address}:23");
Thread.Sleep(Timeout.Infinite);

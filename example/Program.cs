// Runs the module as a host would: dotnet run --project example -- [COMMMODE] [IP]
// Reads one input line at a time (see ModuleHost.Handle) and prints each output as it changes.
using Example;

string commMode = args.Length > 0 ? args[0] : "IP";
string ip = args.Length > 1 ? args[1] : "127.0.0.1";
using var host = new ModuleHost(commMode, ip,
    (name, value) => Console.WriteLine($"{name} = {value.Replace("\r", "\\r").Replace("\n", "\\n")}"));
string? line;
while ((line = Console.ReadLine()) != null)
{
    string? answer = host.Handle(line);
    if (answer != null) Console.WriteLine(answer);
}

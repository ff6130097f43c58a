// The host's part, as the SIMPL program on the control processor plays it: creates the module, sets
// its two parameters, starts it, drives its inputs by their field names and hears its outputs. In
// Serial mode it also plays the processor's serial port: TX$ goes out over a TCP connection to the
// IP parameter's address, port 23, and what comes back is appended to RX$.
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Crestron.Logos.SplusObjects;
using UserModule_GARROBEX;

namespace Example;

public sealed class ModuleHost : IDisposable
{
    readonly Dictionary<string, object> inputs = new();
    readonly TcpClient? serialPort;

    // The last value of each output that has changed, by name.
    public ConcurrentDictionary<string, string> Outputs { get; } = new();

    public ModuleHost(string commMode, string ip, Action<string, string>? changed = null)
    {
        if (commMode == "Serial")
        {
            try { serialPort = new TcpClient(ip, 23); }
            catch (SocketException) { Console.Error.WriteLine($"No device answers on {ip}:23; TX$ goes nowhere."); }
        }
        var parameters = new Dictionary<string, string> { ["COMMMODE"] = commMode, ["IP"] = ip };
        var module = new UserModuleClass_GARROBEX("GARROBEX", "1", CrestronStringEncoding.eEncodingASCII);
        module.LogosSplusInitialize();
        foreach (FieldInfo field in typeof(UserModuleClass_GARROBEX).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
        {
            string name = field.Name.Replace("__DOLLAR__", "$");
            switch (field.GetValue(module))
            {
                case StringParameter parameter:
                    parameter.Set(parameters[name]);
                    break;
                case object input and (DigitalInput or AnalogInput or BufferInput):
                    inputs[name] = input;
                    break;
                case OutputSignal output:
                    output.Changed += value =>
                    {
                        Outputs[name] = value;
                        changed?.Invoke(name, value);
                        if (name == "TX$") WriteSerial(value);
                    };
                    break;
            }
        }
        if (serialPort != null) new Thread(ReadSerial) { IsBackground = true }.Start();
        module.FunctionMain(null!);
    }

    // As on a serial line, what goes out while no device listens is lost.
    void WriteSerial(string value)
    {
        try { serialPort?.GetStream().Write(Encoding.Latin1.GetBytes(value)); }
        catch (Exception e) when (e is IOException or ObjectDisposedException) { }
    }

    void ReadSerial()
    {
        byte[] data = new byte[1024];
        try
        {
            int count;
            while ((count = serialPort!.GetStream().Read(data, 0, data.Length)) > 0)
                ((BufferInput)inputs["RX$"]).Append(Encoding.Latin1.GetString(data, 0, count));
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
    }

    // One typed line: "NAME" pulses a digital input, "NAME v" sets a digital or analog input, and
    // "RX$ text" appends text and "\r\n" to RX$. Gives the answer for a line it can't take, or null.
    public string? Handle(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string name = words[0];
        if (!inputs.TryGetValue(name, out object? input)) return $"No such input: {name}";
        if (input is BufferInput buffer)
        {
            buffer.Append((words.Length > 1 ? words[1] : "") + "\r\n");
            return null;
        }
        if (words.Length == 1 && input is DigitalInput pulse)
        {
            pulse.Set(1);
            pulse.Set(0);
            return null;
        }
        if (words.Length == 1 || !ushort.TryParse(words[1], out ushort value)) return $"{name} takes a number";
        if (input is DigitalInput digital) digital.Set(value);
        else ((AnalogInput)input).Set(value);
        return null;
    }

    public void Dispose()
    {
        ((DigitalInput)inputs["MODULE_ENABLE"]).Set(0);
        serialPort?.Dispose();
    }
}

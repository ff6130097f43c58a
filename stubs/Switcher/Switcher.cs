// Stand-in for the meeting-room switcher that UserModuleClass_GARROBEX controls, written from what
// the module sends and how it reads the replies: a plain TCP server on port 23 that keeps one state
// for all its clients and answers each command line ("\r\n" at its end) from that state.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Stubs;

public sealed class Switcher : IDisposable
{
    // The keys, in the order STATUS reports them; the two scalers are kept but not reported.
    static readonly string[] Reported =
    {
        "MAJOR", "MINOR", "MAC", "IP", "SUBNET", "GATEWAY", "OPMODE", "USBHOST", "DISPLAYSRC", "SHARESRC",
        "USBHOSTSWMODE", "SHARESWMODE", "DISPLAYSWMODE", "PRIORDISPLAYSRC", "PRIORSHARESRC", "PRIORUSBHOST",
        "LAPTOP-USBC", "LAPTOP-HDMI", "ROOMPC", "USBC4K60EN", "CECPASSTHROUGHEN", "AUTOHDMICECPWR",
        "USBDEVEN0", "USBDEVEN1", "USBDEVEN2", "USBDEVEN3", "PRIORHOSTMEETING",
    };
    static readonly string[] Settable =
    {
        "OPMODE", "DISPLAYSRC", "SHARESRC", "USBHOST", "USBHOSTSWMODE", "SHARESWMODE", "DISPLAYSWMODE",
        "PRIORDISPLAYSRC", "PRIORSHARESRC", "PRIORUSBHOST", "USBC4K60EN", "CECPASSTHROUGHEN", "AUTOHDMICECPWR",
        "PRIORHOSTMEETING",
    };
    static readonly string[] Routes = { "DISPLAYSRC", "SHARESRC", "USBHOST", "HOSTMEETING" };
    const string Ack = "ACK\r\n";

    readonly string address;
    readonly TcpListener listener;
    readonly Dictionary<string, string> state = new();
    readonly List<TcpClient> clients = new();
    readonly List<string> received = new();

    public event Action<string>? LineReceived;

    public Switcher(string address = "127.0.0.1")
    {
        this.address = address;
        listener = new TcpListener(IPAddress.Parse(address), 23);
        Reset();
    }

    public string this[string key]
    {
        get { lock (state) return state[key]; }
        set { lock (state) state[key] = value; }
    }

    public IReadOnlyList<string> Received { get { lock (received) return received.ToArray(); } }

    void Reset()
    {
        foreach (string key in Reported) state[key] = "0";
        state["MAJOR"] = "1";
        state["MINOR"] = "2";
        state["MAC"] = "02:00:5E:00:00:01";
        state["IP"] = address;
        state["SUBNET"] = "255.0.0.0";
        state["GATEWAY"] = "0.0.0.0";
        state["LAPTOP-USBC"] = state["LAPTOP-HDMI"] = state["ROOMPC"] = "NO SIGNAL";
        state["SCALER0"] = "1";
        state["SCALER1"] = "0";
    }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            // Dispose ends the loop, also when it comes before the first accept.
            catch (Exception e) when (e is SocketException or InvalidOperationException) { }
        }) { IsBackground = true }.Start();
    }

    void Serve(TcpClient client)
    {
        var pending = new StringBuilder();
        byte[] data = new byte[1024];
        try
        {
            NetworkStream stream = client.GetStream();
            int count;
            while ((count = stream.Read(data, 0, data.Length)) > 0)
            {
                pending.Append(Encoding.Latin1.GetString(data, 0, count));
                int end;
                while ((end = pending.ToString().IndexOf("\r\n", StringComparison.Ordinal)) >= 0)
                {
                    string line = pending.ToString(0, end);
                    pending.Remove(0, end + 2);
                    lock (received) received.Add(line);
                    LineReceived?.Invoke(line);
                    byte[] reply = Encoding.Latin1.GetBytes(Answer(line));
                    stream.Write(reply, 0, reply.Length);
                }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        client.Dispose();
    }

    static int? Number(string[] words, int at)
    {
        return at < words.Length && int.TryParse(words[at], NumberStyles.None, CultureInfo.InvariantCulture, out int n) ? n : null;
    }

    string Answer(string line)
    {
        string[] words = line.Split(' ');
        int? first = Number(words, 1), second = Number(words, 2);
        if (Routes.Contains(words[0]) && first > 3) return "NACK\r\n";
        lock (state)
        {
            switch (words[0], words.Length)
            {
                case ("STATUS", 1):
                    return string.Concat(Reported.Select(key => $"{key}={state[key]}\r\n")) + Ack;
                case ("SCALER", 2) when first is 0 or 1:
                    return $"SCALER {first} ENABLE={state["SCALER" + first]}\r\n" + Ack;
                case ("SCALER", 3) when first is 0 or 1 && second != null:
                    state["SCALER" + first] = second.ToString()!;
                    return Ack;
                case ("USBDEVEN", 3) when first is >= 0 and <= 3 && second != null:
                    state["USBDEVEN" + first] = second.ToString()!;
                    return Ack;
                case ("HOSTMEETING", 2) when first != null:
                    state["DISPLAYSRC"] = state["USBHOST"] = first.ToString()!;
                    return Ack;
                case ("CECPOWER" or "TELNETEN", 2) when first != null:
                case ("HOSTBUTTON" or "REBOOT" or "VERSION", 1):
                    return Ack;
                case ("RSTR", 1):
                    Reset();
                    return Ack;
                case (string key, 2) when Settable.Contains(key) && first != null:
                    state[key] = first.ToString()!;
                    return Ack;
            }
        }
        return "NACK\r\n";
    }

    public void Dispose()
    {
        listener.Stop();
        lock (clients) foreach (TcpClient client in clients) client.Dispose();
    }
}

// Stand-in for the control processor's SIMPL+ runtime (namespace Crestron.Logos.SplusLibrary): no
// registry serves it, so this plain version holds only the functions UserModuleClass_GARROBEX calls.
// Positions are 1-based, as in SIMPL+.
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) { return value != 0; }

        public static int BoolToInt(bool value) { return value ? 1 : 0; }

        public static int Not(int value) { return value == 0 ? 1 : 0; }

        public static int Length(CrestronString text) { return text.Text.Length; }

        // The position of the first match, or 0.
        public static int Find(string match, CrestronString text) { return text.Text.IndexOf(match, System.StringComparison.Ordinal) + 1; }

        public static string Mid(CrestronString text, int start, int count)
        {
            string value = text.Text;
            start = System.Math.Max(start, 1) - 1;
            if (start >= value.Length) return "";
            return value.Substring(start, System.Math.Min(count, value.Length - start));
        }

        // The first run of digits, or 0 where there is none.
        public static int Atoi(string text)
        {
            int value = 0, at = 0;
            while (at < text.Length && !char.IsAsciiDigit(text[at])) at++;
            for (; at < text.Length && char.IsAsciiDigit(text[at]); at++) value = unchecked(value * 10 + text[at] - '0');
            return value;
        }

        public static void SetArray(CrestronString[] array, string value)
        {
            foreach (CrestronString item in array) item.UpdateValue(value);
        }

        // Removes and returns the text up to and including the delimiter. Until the delimiter has
        // arrived, the caller gives up its turn, so that the module's other events run meanwhile.
        public static string Gather(string delimiter, CrestronString buffer)
        {
            SplusObject owner = buffer.Owner;
            lock (owner.Gate)
            {
                if (!buffer.Text.Contains(delimiter))
                {
                    owner.Exit();
                    while (!buffer.Text.Contains(delimiter)) Monitor.Wait(owner.Gate);
                    owner.Enter(owner.Take());
                }
                int end = buffer.Text.IndexOf(delimiter, System.StringComparison.Ordinal) + delimiter.Length;
                string line = buffer.Text.Substring(0, end);
                buffer.Text = buffer.Text.Substring(end);
                return line;
            }
        }

        public static int SocketConnectClient(SplusTcpClient client, CrestronString address, ushort port, ushort reserved)
        {
            client.Connect(address.ToString(), port);
            return 0;
        }

        public static int SocketDisconnectClient(SplusTcpClient client) { return client.Disconnect(); }

        public static int SocketSend(SplusTcpClient client, CrestronString text) { return client.Send(text.ToString()); }
    }
}

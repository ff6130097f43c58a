// Stand-in for the control processor's SIMPL+ runtime (namespace Crestron.Logos.SplusObjects): no
// registry serves it, so this plain version holds what UserModuleClass_GARROBEX uses, plus what a
// host needs to drive it (Set, Append, Changed). As on the processor, one module runs one event at
// a time: every input event, socket event and wait runs on a thread of its own and takes its turn
// in the order it was raised; Gather lets the others run while it waits for its delimiter.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public delegate void WaitFunction(object stateInfo);

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public class SignalEventArgs { }

    public class SocketEventInfo { }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isNvram, bool isPacked) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller) { }
        public void PopulateCustomAttributeList(bool isNvram) { }
    }

    public abstract class SplusObject
    {
        internal readonly object Gate = new object();
        long nextTicket, serving;
        bool mainRunning;
        readonly Dictionary<string, Wait> waits = new Dictionary<string, Wait>();

        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, BufferInput> m_StringInputList = new Dictionary<uint, BufferInput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, StringParameter> m_ParameterList = new Dictionary<uint, StringParameter>();
        protected SplusStructureBase NVRAM;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding) { }

        public abstract object FunctionMain(object obj);
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        // Runs body on a thread of its own once every event raised before it has run; a delayed
        // body takes its turn when its delay is over.
        internal void Run(Action body, int delayMs = 0)
        {
            long ticket = delayMs == 0 ? Take() : 0;
            new Thread(() =>
            {
                if (delayMs > 0) { Thread.Sleep(delayMs); ticket = Take(); }
                Enter(ticket);
                try { body(); } finally { Exit(); }
            }) { IsBackground = true }.Start();
        }

        internal long Take() { lock (Gate) return nextTicket++; }
        internal void Enter(long ticket) { lock (Gate) while (serving != ticket) Monitor.Wait(Gate); }
        internal void Exit() { lock (Gate) { serving++; Monitor.PulseAll(Gate); } }

        protected void Trace(string format, params object[] args)
        {
            Console.WriteLine(string.Format(format, args).TrimEnd('\r', '\n'));
        }

        protected void MakeString(CrestronString destination, string format, params object[] args)
        {
            destination.UpdateValue(string.Format(format, args));
        }

        // Calls callback once, hundredths of a second from now, unless a wait of that name is
        // already pending or CancelWait stops it first.
        protected void CreateWait(string name, uint hundredths, WaitFunction callback)
        {
            if (waits.ContainsKey(name)) return;
            Wait wait = waits[name] = new Wait(this, name);
            Run(() => { if (!wait.Cancelled) callback(wait); wait.RemoveFromList(); }, (int)hundredths * 10);
        }

        protected void CancelWait(string name)
        {
            if (waits.Remove(name, out Wait wait)) wait.Cancelled = true;
        }

        internal void RemoveWait(Wait wait)
        {
            if (waits.TryGetValue(wait.Name, out Wait pending) && pending == wait) waits.Remove(wait.Name);
        }

        /// <summary>
        /// Returns at once in this stub, unlike the processor's runtime, where it holds the caller
        /// until the program has finished initializing.
        /// </summary>
        protected void WaitForInitializationComplete() { }

        protected SplusExecutionContext SplusThreadStartCode(object eventInfo) { return new SplusExecutionContext(); }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            Enter(Take());
            mainRunning = true;
            return new SplusExecutionContext();
        }

        protected void ObjectCatchHandler(Exception e) { Console.WriteLine(e); }

        protected void ObjectFinallyHandler(object eventInfo = null)
        {
            if (!mainRunning) return;
            mainRunning = false;
            Exit();
        }
    }

    public class Wait
    {
        readonly SplusObject owner;
        internal readonly string Name;
        internal bool Cancelled;

        internal Wait(SplusObject owner, string name) { this.owner = owner; Name = name; }

        public void RemoveFromList() { owner.RemoveWait(this); }
    }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;

        // The flag is not used by this stand-in.
        public InputChangeHandlerWrapper(Func<object, object> handler, bool flag) { this.handler = handler; }

        internal void Invoke(object eventInfo) { handler(eventInfo); }
    }

    public class SocketHandlerWrapper : InputChangeHandlerWrapper
    {
        public SocketHandlerWrapper(Func<object, object> handler, bool flag) : base(handler, flag) { }
    }

    public class CrestronString
    {
        internal readonly SplusObject Owner;
        readonly int maxLength;
        internal string Text = "";

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner)
        {
            this.maxLength = maxLength;
            Owner = owner;
        }

        public void UpdateValue(string value) { Text = value.Length > maxLength ? value.Substring(0, maxLength) : value; }
        public void UpdateValue(CrestronString value) { UpdateValue(value.Text); }

        public static implicit operator CrestronString(string text)
        {
            return new CrestronString(CrestronStringEncoding.eEncodingASCII, int.MaxValue, null) { Text = text };
        }

        public static bool operator ==(CrestronString a, CrestronString b) { return a?.Text == b?.Text; }
        public static bool operator !=(CrestronString a, CrestronString b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is CrestronString other && other.Text == Text; }
        public override int GetHashCode() { return Text.GetHashCode(); }
        public override string ToString() { return Text; }
    }

    public class StringParameter : CrestronString
    {
        public StringParameter(uint index, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, 255, owner) { }

        public void Set(string value) { UpdateValue(value); }
    }

    // Keeps what is appended; OnSerialChange runs while text is waiting, and is not started again
    // while it runs, since its own Gather loop takes the text that comes meanwhile.
    public class BufferInput : CrestronString
    {
        public List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();
        bool draining;

        public BufferInput(uint index, int size, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, size, owner) { }

        public void Append(string text)
        {
            lock (Owner.Gate)
            {
                Text += text;
                Monitor.PulseAll(Owner.Gate);
                if (draining) return;
                draining = true;
                Owner.Run(Drain);
            }
        }

        void Drain()
        {
            while (true)
            {
                foreach (InputChangeHandlerWrapper handler in OnSerialChange) handler.Invoke(new SignalEventArgs());
                lock (Owner.Gate) if (Text.Length == 0) { draining = false; return; }
            }
        }
    }

    public class DigitalInput
    {
        readonly SplusObject owner;
        public List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public List<InputChangeHandlerWrapper> OnDigitalChange = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint index, SplusObject owner) { this.owner = owner; }

        public int Value { get; private set; }

        // Push runs on 0 to 1, Change on every change; the handlers see the value given here.
        public void Set(int value)
        {
            owner.Run(() =>
            {
                if (value == Value) return;
                Value = value;
                if (value == 1) foreach (InputChangeHandlerWrapper handler in OnDigitalPush) handler.Invoke(new SignalEventArgs());
                foreach (InputChangeHandlerWrapper handler in OnDigitalChange) handler.Invoke(new SignalEventArgs());
            });
        }
    }

    public class AnalogInput
    {
        readonly SplusObject owner;
        public List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput(uint index, SplusObject owner) { this.owner = owner; }

        public ushort UshortValue { get; private set; }

        public void Set(ushort value)
        {
            owner.Run(() =>
            {
                UshortValue = value;
                foreach (InputChangeHandlerWrapper handler in OnAnalogChange) handler.Invoke(new SignalEventArgs());
            });
        }
    }

    // What a host hears of an output: its new value as text.
    public abstract class OutputSignal
    {
        public event Action<string> Changed;
        protected void Raise(string value) { Changed?.Invoke(value); }
    }

    // Digital and analog outputs are heard only when their value changes.
    public abstract class ChangeOutput<T> : OutputSignal
    {
        T value;

        public T Value
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value)) return;
                this.value = value;
                Raise(value.ToString());
            }
        }
    }

    public class DigitalOutput : ChangeOutput<int>
    {
        public DigitalOutput(uint index, SplusObject owner) { }
    }

    public class AnalogOutput : ChangeOutput<ushort>
    {
        public AnalogOutput(uint index, SplusObject owner) { }
    }

    public class StringOutput : OutputSignal
    {
        public StringOutput(uint index, SplusObject owner) { }

        public void UpdateValue(string value) { Raise(value); }
        public void UpdateValue(CrestronString value) { Raise(value.ToString()); }
    }

    // A real TCP client. SocketStatus: 2 connected, 3 connection failed, 4 closed by the peer,
    // 5 closed here; each change raises OnSocketStatus.
    public class SplusTcpClient
    {
        readonly SplusObject owner;
        TcpClient connection;
        int attempt;
        public List<SocketHandlerWrapper> OnSocketStatus = new List<SocketHandlerWrapper>();
        public List<SocketHandlerWrapper> OnSocketReceive = new List<SocketHandlerWrapper>();
        public BufferInput SocketRxBuf;

        public SplusTcpClient(int size, SplusObject owner)
        {
            this.owner = owner;
            SocketRxBuf = new BufferInput(0, size, owner);
            SocketRxBuf.OnSerialChange.Add(new InputChangeHandlerWrapper(info => Raise(OnSocketReceive), false));
        }

        public int SocketStatus { get; private set; }

        object Raise(List<SocketHandlerWrapper> handlers)
        {
            foreach (SocketHandlerWrapper handler in handlers) handler.Invoke(new SocketEventInfo());
            return null;
        }

        void SetStatus(int status)
        {
            SocketStatus = status;
            owner.Run(() => Raise(OnSocketStatus));
        }

        internal void Connect(string address, int port)
        {
            lock (this)
            {
                connection?.Dispose();
                connection = null;
                int current = ++attempt;
                TcpClient client = new TcpClient();
                client.ConnectAsync(address, port).ContinueWith(task =>
                {
                    lock (this)
                    {
                        if (current != attempt || task.IsFaulted) client.Dispose();
                        if (current != attempt) return;
                        if (task.IsFaulted) { SetStatus(3); return; }
                        connection = client;
                        SetStatus(2);
                    }
                    new Thread(() => Receive(client, current)) { IsBackground = true }.Start();
                });
            }
        }

        void Receive(TcpClient client, int current)
        {
            byte[] data = new byte[1024];
            try
            {
                int count;
                while ((count = client.GetStream().Read(data, 0, data.Length)) > 0)
                    SocketRxBuf.Append(Encoding.Latin1.GetString(data, 0, count));
            }
            catch (Exception) { }
            lock (this)
            {
                if (current != attempt) return;
                connection = null;
                client.Dispose();
                SetStatus(4);
            }
        }

        internal int Disconnect()
        {
            lock (this)
            {
                attempt++;
                if (connection == null) return -1;
                connection.Dispose();
                connection = null;
                SetStatus(5);
                return 0;
            }
        }

        internal int Send(string text)
        {
            lock (this)
            {
                if (connection == null) return -1;
                byte[] data = Encoding.Latin1.GetBytes(text);
                try { connection.GetStream().Write(data, 0, data.Length); } catch (Exception) { return -1; }
                return data.Length;
            }
        }
    }
}

// Stand-in for the control processor's SIMPL+ runtime (namespace Crestron.SimplSharp): no registry
// serves it, so this plain version holds only what UserModuleClass_GARROBEX uses.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        readonly AutoResetEvent signal = new AutoResetEvent(false);

        public void Close() { signal.Dispose(); }
        public bool Reset() { return signal.Reset(); }
        public bool Set() { return signal.Set(); }
        public bool Wait(int timeOutInMs) { return signal.WaitOne(timeOutInMs); }
    }

    public class CMutex
    {
        readonly SemaphoreSlim owner = new SemaphoreSlim(1, 1);

        public void Close() { owner.Dispose(); }
        public void ReleaseMutex() { owner.Release(); }
        public bool WaitForMutex() { owner.Wait(); return true; }
    }
}

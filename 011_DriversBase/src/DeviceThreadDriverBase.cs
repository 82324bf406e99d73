using System.Threading;

namespace DriversBase
{
    /// <summary>
    /// Device driver, that uses its own thread
    /// </summary>
    public abstract class DeviceThreadDriverBase : DeviceDriverBase
    {
        private Thread thread;

        /// <summary>
        /// User code for thread implementation
        /// </summary>
        public abstract void ThreadStart();

        /// <summary>
        /// Causes the operating system tostop the current thread without exiting
        /// </summary>
        public abstract void ThreadStop();

        /// <summary>
        /// Starts a new thread, using procedure ThreadStart
        /// </summary>
        public override void Start()
        {
            // Restarting aborts the previous thread first, so no more than one worker thread runs
            // per driver.
            if (thread != null)
            {
                Stop();
            }

            // ThreadStart runs on the new thread, so the callbacks it invokes are called off the
            // caller's thread.
            thread = new Thread(ThreadStart);
            thread.Start();
        }

        /// <summary>
        /// Kills current thread
        /// </summary>
        public override void Stop()
        {
            if (thread != null)
            {
                // Thread.Abort throws PlatformNotSupportedException on .NET Core, so this call
                // fails there. ThreadStop is never invoked by this class.
                thread.Abort();
                thread = null;
            }
        }
    }
}

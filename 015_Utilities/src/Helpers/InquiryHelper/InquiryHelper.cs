using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Utilities.Helpers.InquiryHelper
{
    /// <summary>
    /// The object polled by an InquiryHelper.
    /// </summary>
    public interface IInquiryHolder
    {
        void OnInquiryTimerElapsed(ElapsedEventArgs e);
    }

    /// <summary>
    /// Calls the holder every period, one call at a time: the timer is armed again only after the
    /// holder returns, so a long call delays the next one instead of overlapping it.
    /// </summary>
    public class InquiryHelper
    {
        private readonly IInquiryHolder _holder;
        private readonly object _sync = new object();
        private readonly Timer _timer;
        private bool _running;
        private Thread _tickThread;

        public InquiryHelper(int periodMs, IInquiryHolder holder)
        {
            _holder = holder;
            _timer = new Timer(periodMs) { AutoReset = false };
            _timer.Elapsed += OnElapsed;
        }

        public void Start()
        {
            lock (_sync)
            {
                _running = true;
                _timer.Start();
            }
        }

        /// <summary>
        /// Waits for a call in progress (unless called from within it); no call starts after Stop
        /// returns. Safe to call twice.
        /// </summary>
        public void Stop()
        {
            lock (_sync)
            {
                _running = false;
                _timer.Stop();
                while (_tickThread != null && _tickThread != Thread.CurrentThread)
                    Monitor.Wait(_sync);
            }
        }

        private void OnElapsed(object sender, ElapsedEventArgs e)
        {
            lock (_sync)
            {
                if (!_running || _tickThread != null)
                    return;
                _tickThread = Thread.CurrentThread;
            }
            try
            {
                _holder.OnInquiryTimerElapsed(e);
            }
            finally
            {
                lock (_sync)
                {
                    _tickThread = null;
                    Monitor.PulseAll(_sync);
                    if (_running)
                        _timer.Start();
                }
            }
        }
    }
}

using System.Diagnostics;

namespace Talvavio
{
    /// <summary>
    /// Stopwatch that runs from its creation and tells when a time has passed.
    /// </summary>
    public class MyStopwatch
    {
        private readonly Stopwatch stopwatch = Stopwatch.StartNew();
        private readonly long timeoutMs;

        public MyStopwatch()
        {
        }

        public MyStopwatch(long timeoutMs)
        {
            this.timeoutMs = timeoutMs;
        }

        /// <summary>
        /// Counts again from now.
        /// </summary>
        public void Start()
        {
            stopwatch.Restart();
        }

        public bool IsTimeout()
        {
            return IsTimeout(timeoutMs);
        }

        public bool IsTimeout(long ms)
        {
            return stopwatch.ElapsedMilliseconds >= ms;
        }
    }
}

using System.Threading;

namespace Talvavio
{
    /// <summary>
    /// Worker thread with its connection; the loop runs until IsCancelRequested.
    /// </summary>
    public class StopAbleThread
    {
        private const int StopWaitMs = 2000;

        public Thread Thread;
        protected UniversalConnection connection;

        private volatile bool isWorking;
        public bool IsWorking
        {
            get => isWorking;
            set => isWorking = value;
        }

        private volatile bool isCancelRequested;
        public bool IsCancelRequested
        {
            get => isCancelRequested;
            set => isCancelRequested = value;
        }

        /// <summary>
        /// Ends the loop, waits for it unless called from the worker itself, and disposes the
        /// connection, which sends the closing messages.
        /// </summary>
        public void StopThread()
        {
            IsCancelRequested = true;
            if (Thread != null && Thread != Thread.CurrentThread && Thread.IsAlive)
            {
                Thread.Join(StopWaitMs);
            }
            connection?.Dispose();
            connection = null;
        }
    }
}

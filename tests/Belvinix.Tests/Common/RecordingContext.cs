using System;
using System.Collections.Generic;
using System.Threading;

namespace Belvinix.Tests.Common
{
    /// <summary>
    /// Stands in for the UI thread's context while a test installs it: what an async void method
    /// posts runs at once, and what escapes it (in the program it would end the process) is kept
    /// in Errors.
    /// </summary>
    public sealed class RecordingContext : SynchronizationContext
    {
        public List<Exception> Errors { get; } = new List<Exception>();

        public override void Post(SendOrPostCallback d, object state)
        {
            try
            {
                d(state);
            }
            catch (Exception e)
            {
                lock (Errors)
                    Errors.Add(e);
            }
        }
    }
}

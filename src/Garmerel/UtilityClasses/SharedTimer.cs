/*
 * Repeats an action on a Xamarin.Forms device timer, and optionally runs it once at start as well.
 * Each Start puts a new token object in run. Every scheduled callback checks that the token still
 * matches, so Stop or a later Start ends the earlier loop at its next tick.
 */
using System;
using Xamarin.Forms;

namespace Garmerel.UtilityClasses
{
    /// <summary>
    /// Runs an action on the main thread at each interval until stopped.
    /// </summary>
    public class SharedTimer
    {
        readonly TimeSpan interval;
        Action tick;
        readonly bool runOnStart;
        /// <summary>
        /// The token of the current run; it is null after Stop.
        /// </summary>
        object run;

        /// <param name="runOnStart">also run the action at once when started</param>
        public SharedTimer(TimeSpan interval, Action tick, bool runOnStart)
        {
            this.interval = interval;
            this.tick = tick;
            this.runOnStart = runOnStart;
        }

        public SharedTimer Start()
        {
            object thisRun = new object();
            run = thisRun;
            if (runOnStart)
            {
                Device.BeginInvokeOnMainThread(() => { if (run == thisRun) tick?.Invoke(); });
            }
            Device.StartTimer(interval, () =>
            {
                if (run != thisRun)
                {
                    return false;
                }
                tick?.Invoke();
                // This is checked again after tick, so a Stop called inside the action ends the
                // loop here rather than one interval later.
                return run == thisRun;
            });
            return this;
        }

        public void Stop()
        {
            run = null;
        }

        public void ReleaseMemory()
        {
            Stop();
            tick = null;
        }
    }
}

/*
 * Waits for a requested value to settle within a tolerance band. The constructor sets the title
 * and message, registers the callback, builds the band around the selected link value and sends
 * that value to the timer. Continue copies the timer's readings into the pages until the step is
 * done, and Refresh checks those copied values. Refresh moves to ConnectingState on a match, or
 * marks the connection failed after a time limit.
 */
using System;

namespace App {
    public sealed class SessionStep : PageState {
        private  ItemCache<CacheKey> acceptedRange;

        /// <summary>
        /// The constructor replaces this value before any method reads it.
        /// </summary>
        private Label2 elapsed 
            = new Label2(ResourceLookup.GetValue(10984), Label2.TokenKind.Milliseconds);

        public SessionStep(DataConnection.ConnectionState d)
            : base(d) {

            context = d;

            var step = this;
            int position = context.Position + ResourceLookup.GetFlag(10996);
            step.title = Formatter2.Format(ref position, StringTable.GetString(10130));

            position = context.Position + ResourceLookup.GetFlag(11024);
            context.Message = ArgumentList.Format(
                Converter2.Translate(StringTable.GetString(9748)),
                StringTable.GetString(337),
                Converter2.Translate(StringTable.GetString(10167)),
                StringTable.GetString(337),
                InstanceHolder0332.Format(ref position)
            );

            ResourceRegistry.Register(context.Callback);

            // The band runs from the target minus the tolerance to the target plus the tolerance;
            // with a target of 100 and a tolerance of 5 it spans 95 to 105.
            acceptedRange = new ItemCache<CacheKey>(
                CacheKey.Subtract(LinkValues.Get(context.SelectedLinks, context.Position), DocumentStore.Tolerance),
                CacheKey.Add(LinkValues.Get(context.SelectedLinks, context.Position), DocumentStore.Tolerance)
            );

            elapsed = new Label2(ResourceLookup.GetValue(11028), Label2.TokenKind.Milliseconds);
            context.Timer.Request(LinkValues.Get(context.SelectedLinks, context.Position));

        }

        public override PageState Continue() {

            // Once a transition has happened, the pages keep their last values.
            if (!isDone) {
                context.Pages.ControlValue = context.Timer.ControlValue;
                context.Pages.Value = context.Timer.Value;
                context.Pages.Category = context.Timer.Category;
            }

            return (this);
        }

        public override PageState Refresh() {

            // A finished step does not check again, so it cannot move to a second state.
            if (isDone) {
                return (this);
            }

            if (acceptedRange.Contains(
            context.Pages.Value)) {
                isDone = true;
                return new ConnectingState(context);
            }

            // The elapsed time grows by a fixed amount on each Refresh call, not by clock time, so
            // the time limit depends on how often Refresh runs.
            if (Label2.LessThan(elapsed, new Label2(
                ResourceLookup.GetValue(10932), Label2.TokenKind.Seconds))) {

                elapsed = Label2.Add(elapsed, new Label2(
                ResourceLookup.GetValue(10944), Label2.TokenKind.Milliseconds));

                return this;
            }

            ((ILogSink)context.Logger).Log(SingletonHolder100.Format(
                StringTable.GetString(9980),
                context.Position,
                context.Pages.ControlValue.ToString(),
                LinkValues.Get(context.SelectedLinks, context.Position).ToString(),
                context.Pages.Value.ToString()
            ));

            // The step stops waiting once the time runs out, after the mismatch has been logged.
            context.Status = DataConnection.ConnectionStatus.Failed;
            isDone = true;
            return new ActiveState3(context);
        }
    }
}

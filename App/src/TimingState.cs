/*
 * Two states of a state machine share one session context, and each method returns the state that
 * handles the next event. TimingState records the device position on its first reset and turns the
 * distance from that start into a measurement on a later reset, while counting down a time budget
 * on each tick. Fail, abort or an exhausted budget hands control to a new FinishState on the same
 * context. FinishState polls the device and marks the context finished, then moves to a
 * StartState3 on Reset, Flush, Finish, Tick or Abort.
 */
using System.Linq;
using System.Text;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel.Design.Serialization;

namespace App {
    public sealed class TimingState : ParserState4 {
        private bool done = false;
        private Accumulator startPosition;
        private bool started = false;
        /// <summary>
        /// The value given here lasts only until the constructor runs, because Initialize
        /// overwrites it with context.Timeout.
        /// </summary>
        private Label2 remaining = new Label2(ResourceLookup.GetDouble(79988), (Label2.TokenKind)ResourceLookup.GetFlag(79996));

        public TimingState(ConnectionSession.SessionState d) : base(d) {
            label = StringTable.GetString(71315);
            context = d;
            // Initialize reads context.Timeout, so it has to run after context is assigned.
            Initialize();
        }

        public override ParserState4 Advance() {
            return this;
        }

        public override ParserState4 Fail() {
            done = ResourceLookup.GetFlag(79880) != 0;
            context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79884);
            return new FinishState(context);
        }

        public override ParserState4 Reset() {
            // The position is refreshed on every reset, before the done and started checks, so
            // context.Position keeps tracking the device after the measurement is taken.
            context.Position = context.Device.Position;
            if (!done) {
                if (!started) {
                    // While not started, a reset only captures the start point. started and done
                    // come from looked-up flags, so whether a later reset reaches the measuring
                    // branch depends on those values.
                    startPosition = context.Position;
                    started = ResourceLookup.GetFlag(79888) != 0;
                } else {
                    done = ResourceLookup.GetFlag(79892) != 0;
                    StaticHolder31.Append(context.Log, SingletonHolder111.Format(StringTable.GetString(73482), startPosition.ToString(), context.Position.ToString()));
                    // The start minus the current position, each converted to a looked-up unit and
                    // then scaled by a looked-up factor. A result below a looked-up threshold is
                    // replaced with a looked-up value.
                    double d = (startPosition.ValueIn((Accumulator.LengthUnit)ResourceLookup.GetFlag(79896)) - context.Position.ValueIn((Accumulator.LengthUnit)ResourceLookup.GetFlag(79900))) * ResourceLookup.GetDouble(79904);
                    if (d < ResourceLookup.GetDouble(79912)) {
                        d = ResourceLookup.GetDouble(79920);
                    }
                    context.Results.Measurement.Value = new ScaledValue(d, (ScaledValue.Unit)ResourceLookup.GetFlag(79928));
                    // The log gets both the raw number and the stored ScaledValue, so the two can
                    // be compared.
                    StaticHolder31.Append(context.Log, SingletonHolder111.Format(StringTable.GetString(73533), Holder1392.Format(ref d), context.Results.Measurement.Value.ToString()));
                }
            }
            return this;
        }

        public override ParserState4 Flush() {
            return this;
        }

        public override ParserState4 Finish() {
            return this;
        }

        public override ParserState4 Tick() {
            // While the budget exceeds a looked-up amount, each tick takes off one step and stays
            // in this state. Once it no longer does, control moves to FinishState.
            if (Label2.Exceeds(remaining, new Label2(ResourceLookup.GetDouble(79932), (Label2.TokenKind)ResourceLookup.GetFlag(79940)))) {
                remaining = Label2.Subtract(remaining, new Label2(ResourceLookup.GetDouble(79944), (Label2.TokenKind)ResourceLookup.GetFlag(79952)));
                return this;
            }
            done = ResourceLookup.GetFlag(79956) != 0;
            return new FinishState(context);
        }

        public override ParserState4 Abort() {
            return AbortTest();
        }

        private ParserState4 AbortTest() {
            // AbortTest has the same shape as Fail, but it reads its own flag and error-kind
            // lookups.
            done = ResourceLookup.GetFlag(79960) != 0;
            context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(79964);
            return new FinishState(context);
        }

        private void Initialize() {
            // Every field is reset here, so a new instance always starts from the same state
            // whatever its field initializers hold.
            startPosition = new Accumulator(ResourceLookup.GetDouble(79968), (Accumulator.LengthUnit)ResourceLookup.GetFlag(79976));
            remaining = context.Timeout;
            started = ResourceLookup.GetFlag(79980) != 0;
            done = ResourceLookup.GetFlag(79984) != 0;
        }
    }

    public sealed class FinishState : ParserState4 {
        /// <summary>
        /// This is built once in the constructor, so each transitioning method returns the same
        /// StartState3 instance.
        /// </summary>
        private ParserState4 next;

        public FinishState(ConnectionSession.SessionState d) : base(d) {
            label = StringTable.GetString(71342);
            context = d;
            // The device is polled before the finished flag is set.
            Refresh();
            context.IsFinished = ResourceLookup.GetFlag(80000) != 0;
            next = new StartState3(context);
        }

        public override ParserState4 Advance() {
            return this;
        }

        public override ParserState4 Fail() {
            return this;
        }

        public override ParserState4 Reset() {
            context.Position = context.Device.Position;
            // The handle may be absent. It is released again on each call that leaves this state.
            if (!(context.Handle is null)) {
                InstanceHolder013.Release(context.Handle);
            }
            return next;
        }

        public override ParserState4 Flush() {
            if (!(context.Handle is null)) {
                InstanceHolder013.Release(context.Handle);
            }
            return next;
        }

        public override ParserState4 Finish() {
            if (!(context.Handle is null)) {
                InstanceHolder013.Release(context.Handle);
            }
            return next;
        }

        public override ParserState4 Tick() {
            if (!(context.Handle is null)) {
                InstanceHolder013.Release(context.Handle);
            }
            return next;
        }

        public override ParserState4 Abort() {
            if (!(context.Handle is null)) {
                InstanceHolder013.Release(context.Handle);
            }
            return next;
        }

        private void Refresh() {
            bool d = context.Device.Poll();
        }
    }
}

/*
 * Runs a state machine over one shared session context. Each state exposes Enter, Start, Update,
 * Advance, Complete and Process, and each call returns the state the caller should hold next:
 * either itself or a new one. The static Finished flag is shared by every state instance, and most
 * handlers return themselves unchanged while it is set. InitialState.Enter leads to WaitingState3.
 * WaitingState3 starts a controller run when the target is ready or its countdown runs out, then
 * hands over to CompletedState. CompletedState copies controller readings into the results and
 * counts the remaining time down before choosing StartState4 or ValueState.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;

namespace App
{
    public abstract class ProcessState
    {
        protected string label;
        protected DocumentModel.SessionData Context;
        /// <summary>
        /// Static, so a value set during one transition is what the next state's handlers see,
        /// across every instance and session in the process.
        /// </summary>
        protected static bool Finished;
        public abstract ProcessState Advance();

        /// <summary>
        /// Sets a default tab label that the subclass constructors overwrite.
        /// </summary>
        public ProcessState(DocumentModel.SessionData d)
        {
            this.label = StringTable.GetString(8665);
            Context = d;
        }

        ///<summary>タブ名</summary>
        public string TabName { get { return label; } }

        public virtual ProcessState Enter()
        {
            return this;
        }
        /// <summary>
        /// Ignores the current state: it sets the stage, reloads Finished from a looked-up flag and
        /// always moves to EndState.
        /// </summary>
        public virtual ProcessState Start()
        {
            Context.Stage = (TestStep.ErrorType)ResourceLookup.GetFlag(75900);
            Finished = ResourceLookup.GetFlag(75904) != 0;
            return new EndState(Context);
        }
        public virtual ProcessState Update()
        {
            return this;
        }
        public virtual ProcessState Complete()
        {
            return this;
        }
        public virtual ProcessState Process()
        {
            if (Finished)
            {
                return this;
            }

            // The stage starts from a base code and is then overridden in order, so when the
            // controller is both all-OK and outside-NG, the outside-NG code wins because it is
            // checked last.
            Context.Stage = (TestStep.ErrorType)ResourceLookup.GetFlag(75908);
            if (Context.Controller.IsAllOk)
            {
                Context.Stage = (TestStep.ErrorType)ResourceLookup.GetFlag(75912);
            }
            if (Context.Controller.IsOutsideNg)
            {
                Context.Stage = (TestStep.ErrorType)ResourceLookup.GetFlag(75916);
            }

            Finished = ResourceLookup.GetFlag(75920) != 0;
            return new EndState(Context);
        }
        protected void BindRequest()
        {
            // Cycle time is the time of a sample counted back from the end of Samples, minus the
            // time of a sample at a looked-up index, scaled by ScaleFactor; Samples must hold
            // enough entries for both lookups.
            Context.Results.CycleTime.Value = Label2.Scale(Label2.Subtract(ListAccess.GetAt(Context.Results.Samples, Holder0392.GetCount(Context.Results.Samples) - ResourceLookup.GetFlag(75924)).Time, ListAccess.GetAt(Context.Results.Samples, ResourceLookup.GetFlag(75928)).Time), Context.ScaleFactor);
            ValueHolder<Label2> j = Context.Results.CycleTime;
            int n;
            // The status code depends on whether the cycle time passes the cycle limits check.
            if (!Context.CycleLimits.Check(Context.Results.CycleTime.Value, ResourceLookup.GetFlag(75932)))
            {
                n = ResourceLookup.GetFlag(75936);
            }
            else
            {
                n = ResourceLookup.GetFlag(75940);
            }
            j.Status = (Callback)n;
            Context.Results.SampleCount.Value = new ComparableValue((double)Holder0392.GetCount(Context.Results.Samples), (ComparableValue.DateStyle)ResourceLookup.GetFlag(75944));
            // Uses the same pass/fail pattern as the cycle time, here on the sample count; a
            // passing check takes the first code after the question mark.
            Context.Results.SampleCount.Status = (Callback)(Context.SampleLimits.Check(Context.Results.SampleCount.Value, ResourceLookup.GetFlag(75948)) ? ResourceLookup.GetFlag(75956) : ResourceLookup.GetFlag(75952));
        }
    }

    ///<summary>初期状態</summary>
    public sealed class InitialState : ProcessState
    {
        ///<summary>
        ///初期状態
        ///</summary>
        public InitialState(DocumentModel.SessionData d)
            : base(d)
        {
            this.label = StringTable.GetString(8680);
            Context = d;
            // Like the other constructors, this resets the active setting and remaining time to
            // the session defaults, so a fresh state never inherits values changed by the previous
            // one.
            Context.ActiveSetting = Context.DefaultSetting;
            Context.RemainingTime = Context.DefaultTime;
            Finished = ResourceLookup.GetFlag(75968) != 0;
        }
        public override ProcessState Enter()
        {
            // Initializes the controller with the session settings, applies the initial
            // parameters, sets the stage and hands over to the waiting state.
            bool b = Context.Controller.Initialize(Context.Settings);
            Context.Controller.Configure(Context.InitialParameters);

            Context.Stage = (TestStep.ErrorType)ResourceLookup.GetFlag(75960);
            Finished = ResourceLookup.GetFlag(75964) != 0;

            return new WaitingState3(Context);
        }
        public override ProcessState Advance()
        {
            return this;
        }
    }

    public sealed class WaitingState3 : ProcessState
    {
        /// <summary>
        /// Counts down on each Complete call; reaching the threshold forces the run to start.
        /// </summary>
        private int count;

        public WaitingState3(DocumentModel.SessionData d)
            : base(d)
        {
            count = ResourceLookup.GetFlag(76008);
            this.label = StringTable.GetString(69441);
            Context = d;
            Context.ActiveSetting = Context.DefaultSetting;
            Context.RemainingTime = Context.DefaultTime;

            // Constructing this state acts on the controller, so creating it is not free of side
            // effects.
            Context.Controller.Prepare();

            DocumentModel.SlotInfo ee = new DocumentModel.SlotInfo();
            // Seeds Results.Samples with a first entry of zero size, whose time is taken from a
            // looked-up entry of Durations.
            ee.Time = new Label2(Context.Durations[ResourceLookup.GetFlag(76012)].GetValue((Label2.TokenKind)ResourceLookup.GetFlag(76016)), (Label2.TokenKind)ResourceLookup.GetFlag(76020));
            ee.Size = default(Dimension);
            Holder0192.Add(Context.Results.Samples, ee);
            Finished = ResourceLookup.GetFlag(76024) != 0;
        }
        public override ProcessState Update()
        {
            if (Finished)
            {
                return this;
            }
            // Starts the run as soon as the controller reports the target ready, without waiting
            // for the countdown.
            if (Context.Controller.IsReady(Context.Settings.Target))
            {
                Context.Controller.StartRun(Context.PartNumber, Context.LotNumber, Context.OperatorName,
        Context.ProgramName, Context.Durations, Context.Options);

                Finished = ResourceLookup.GetFlag(75992) != 0;

                return new CompletedState(Context);
            }
            return this;
        }
        public override ProcessState Advance()
        {
            return this;
        }
        public override ProcessState Complete()
        {
            if (Finished)
            {
                return this;
            }

            WaitingState3 c = this;
            // The decrement is applied after temp is saved, so the threshold test uses the count
            // from before this call.
            int temp = count;
            c.count = temp - ResourceLookup.GetFlag(75996);
            if (temp <= ResourceLookup.GetFlag(76000))
            {
                // Starts the run with the same arguments as Update, so the run starts either when
                // the target is ready or when the countdown times out.
                bool e = Context.Controller.StartRun(
                    Context.PartNumber,
                    Context.LotNumber,
                    Context.OperatorName,
                    Context.ProgramName,
                    Context.Durations,
                    Context.Options);

                Finished = ResourceLookup.GetFlag(76004) != 0;

                return new CompletedState(Context);
            }
            return this;
        }
    }


    public sealed class CompletedState : ProcessState
    {
        public CompletedState(DocumentModel.SessionData d)
            : base(d)
        {
            this.label = StringTable.GetString(71423);
            Context = d;
            Context.ActiveSetting = Context.DefaultSetting;
            Context.RemainingTime = Context.DefaultTime;

            Finished = ResourceLookup.GetFlag(76068) != 0;
        }

        public override ProcessState Update()
        {
            if (Finished)
            {
                return this;
            }

            // Copies the current result, then passes the range and elapsed time through
            // StateHelper together with their change callbacks.
            Context.Results.ResultValue.Value = Context.Controller.CurrentResult;
            StateHelper.TryUpdateState<ChangeNotice>(
                Context.Controller.CurrentRange,
                ResourceLookup.GetFlag(76028),
                Context.Results.RangeValue,
                Context.RangeUpdated
                );
            bool g = StateHelper.TryUpdateState<Label2>(
                Context.Controller.ElapsedTime,
                ResourceLookup.GetFlag(76032),
                Context.Results.ElapsedValue,
                Context.TimeUpdated
                );

            return this;
        }
        public override ProcessState Advance()
        {
            if (Finished)
            {
                return this;
            }

            // Advance updates only the dimension, so the dimension refreshes on a different call
            // than the range and time values.
            bool d = StateHelper.TryUpdateState<Dimension>(
                Context.Controller.CurrentDimension,
                ResourceLookup.GetFlag(76036),
                Context.Results.DimensionValue,
                Context.DimensionUpdated
                );

            return this;

        }
        public override ProcessState Complete()
        {
            if (Finished)
            {
                return this;
            }

            // Remaining time starts at DefaultTime. Each Complete call subtracts one looked-up
            // step while the time stays above a looked-up threshold, so the state is left after
            // roughly (DefaultTime minus threshold) divided by the step calls.
            if (Label2.IsGreater(Context.RemainingTime, new Label2(ResourceLookup.GetDouble(76040), (Label2.TokenKind)ResourceLookup.GetFlag(76048))))
            {
                Context.RemainingTime = Label2.Subtract(Context.RemainingTime,
                    new Label2(ResourceLookup.GetDouble(76052), (Label2.TokenKind)ResourceLookup.GetFlag(76060)));
                return this;
            }
            // Reloads Finished before branching, so the next state's handlers see the new value.
            Finished = ResourceLookup.GetFlag(76064) != 0;

            // 開始前に戻るかの判定
            if (Context.IsAllowed)
            {
                return new StartState4(Context);
            }
            else
            {
                return new ValueState(Context);
            }
        }
    }
}

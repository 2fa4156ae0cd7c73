/*
 * Runs a state machine over one shared editor context. Each state object holds that context, and
 * every event method returns the state to use next: either itself or a newly built state that gets
 * the same context. Each constructor logs its state's description through ReportError.
 * InitialState4 applies the setup and moves to CountingState2, which starts the device and moves
 * to ActiveState. ActiveState advances the elapsed time until a limit is reached, then hands over
 * to HandshakeState or RetryState. Fail paths lead to ConnectState.
 */
namespace App
{
    /*\ ============================================================================
     * Abstract base class for each state, defining state's actions 
    \*----------------------------------------------------------------------------*/
    public abstract class ParserState2
    {
        /// <summary>
        /// Each derived constructor overwrites the base value, and StateID exposes it.
        /// </summary>
        protected string Description;
        /// <summary>
        /// The same context object is passed from state to state, so the error code, timers and
        /// display survive every transition.
        /// </summary>
        protected DocumentEditor.EditorState Context;
        public string StateID => Description;
        /// <summary>
        /// Formats a string-table entry with the given state text and writes it to the context
        /// owner; each derived constructor calls it once, so entering a state is logged when the
        /// state is created.
        /// </summary>
        protected static void ReportError(DocumentEditor.EditorState context, string stateString)
        {
            SingletonHolder094.Write(context.Owner, Formatter.Invoke(StringTable.GetString(73788), stateString));
        }

        //
        // A state shall define appropriate transitions (even if the transitions are back to the same)
        //

        public abstract ParserState2 Open();
        public abstract ParserState2 Fail();
        public abstract ParserState2 Advance();
        public abstract ParserState2 Flush();
        public abstract ParserState2 Report();
        public abstract ParserState2 Resume();

        /// <summary>
        /// Derived constructors assign both Description and Context again after this runs.
        /// </summary>
        public ParserState2(DocumentEditor.EditorState context)
        {
            this.Description = StringTable.GetString(8665);
            this.Context = context;
        }

        /// <summary>
        /// Sets a base error code, then replaces it if an alarm is active and again if an interlock
        /// is active; because the interlock check comes last, its code wins when both are active.
        /// States that do not override this always end up in ConnectState.
        /// </summary>
        public virtual ParserState2 Validate()
        {
            Context.ErrorCode = (TestStep.ErrorType)ResourceLookup.GetFlag(80980);
            if (Context.Device.AlarmActive)
            {
                Context.ErrorCode = (TestStep.ErrorType)ResourceLookup.GetFlag(80984);
            }
            if (Context.Device.InterlockActive)
            {
                Context.ErrorCode = (TestStep.ErrorType)ResourceLookup.GetFlag(80988);
            }
            return new ConnectState(Context);
        }
    }

    //
    // Initial State
    //
    public sealed class InitialState4 : ParserState2
    {
        /// <summary>
        /// The entry is logged before StateTransition resets the timers.
        /// </summary>
        public InitialState4(DocumentEditor.EditorState context) : base(context)
        {
            Description = StringTable.GetString(8680);
            Context = context;

            ReportError(Context, Description);
            StateTransition();
        }

        public override ParserState2 Open()
        {
            bool setupStatus = Context.Device.ApplySetup(Context.Setup);
            bool limitStatus = Context.Device.ApplyLimits(Context.Snapshot);
            Context.ErrorCode = (TestStep.ErrorType)ResourceLookup.GetFlag(80992);

            // Configure runs after the setup and limits have been applied, using the setup's own
            // minimum and maximum.
            Context.Device.Configure(Context.Setup.Minimum, Context.Setup.Maximum);

            // show the current readings
            Context.Display.Gauge1.Value = Context.Device.Reading1;
            Context.Display.Gauge2.Value = Context.Device.Reading2;
            Context.Display.Gauge3.Value = Context.Device.Reading3;
            Context.Display.Gauge4.Value = Context.Device.Reading4;

            // Open always leads to counting; Fail leads to ConnectState, and every other event,
            // including Validate, keeps this state, so the base alarm and interlock check does not
            // run here.
            return new CountingState2(Context);
        }

        public override ParserState2 Fail()
        {
            return new ConnectState(Context);
        }

        public override ParserState2 Advance()
        {
            return this;
        }

        public override ParserState2 Flush()
        {
            return this;
        }

        public override ParserState2 Report()
        {
            return this;
        }

        public override ParserState2 Resume()
        {
            return this;
        }

        public override ParserState2 Validate()
        {
            return this;
        }

        /// <summary>
        /// Resets the elapsed and cycle times to their start values, so ActiveState.Resume measures
        /// from the start time.
        /// </summary>
        private void StateTransition()
        {
            // update the context
            Context.ElapsedTime = Context.StartTime;
            Context.CycleTime = Context.CycleStart;
        }
    }

    //
    // Counting State
    //
    public sealed class CountingState2 : ParserState2
    {
        /// <summary>
        /// Guards both start paths; once it is true, Advance and Resume no longer try to start the
        /// device.
        /// </summary>
        private bool started;
        /// <summary>
        /// Countdown decremented on each Resume call; the device is started when it reaches the
        /// limit.
        /// </summary>
        private int remainingTicks = ResourceLookup.GetFlag(81028);

        public CountingState2(DocumentEditor.EditorState context) : base(context)
        {
            Description = StringTable.GetString(73803);
            Context = context;

            ReportError(Context, Description);
        }

        public override ParserState2 Open()
        {
            return this;
        }

        public override ParserState2 Fail()
        {
            started = ResourceLookup.GetFlag(80996) != 0;
            Context.ErrorCode = (TestStep.ErrorType)ResourceLookup.GetFlag(81000);

            return new ConnectState(Context);
        }

        public override ParserState2 Advance()
        {
            // Starts only when not yet started, the device measurement is at or below the shared
            // threshold, and the device reports ready for the setup target; otherwise it stays in
            // this state.
            if (!started)
            {
                if (Context.Device.Measurements.GetValue((CacheKey.BindingMode)ResourceLookup.GetFlag(81004))
                    <= SingletonHolder010.Invoke().Thresholds.GetValue((CacheKey.BindingMode)ResourceLookup.GetFlag(81008)))
                {
                    if (Context.Device.IsReady(Context.Setup.Target))
                    {
                        started = ResourceLookup.GetFlag(81012) != 0;
                        Context.Device.Start(Context.StartMode, Context.StartLevel, Context.StartRate,
                            Context.Demand, Context.StartPoint2, Context.ReferencePoint);

                        return new ActiveState(Context);
                    }
                }
            }

            return this;
        }

        public override ParserState2 Flush()
        {
            return this;
        }

        public override ParserState2 Report()
        {
            return this;
        }

        public override ParserState2 Resume()
        {
            // The limit check uses the count from before the decrement. If the step were 1 and the
            // limit 0, a count of 3 would give 3, 2 and 1 on the first three calls, and the fourth
            // call would see 0 and start the device.
            int ticks = remainingTicks;
            remainingTicks = ticks - ResourceLookup.GetFlag(81016);

            if (ticks <= ResourceLookup.GetFlag(81020))
            {
                if (!started)
                {
                    started = ResourceLookup.GetFlag(81024) != 0;
                    bool startStatus = Context.Device.Start(Context.StartMode, Context.StartLevel, Context.StartRate,
                        Context.Demand, Context.StartPoint2, Context.ReferencePoint);

                    return new ActiveState(Context);
                }
            }

            return this;
        }
    }

    //
    // Active State
    //
    public sealed class ActiveState : ParserState2
    {
        public ActiveState(DocumentEditor.EditorState context) : base(context)
        {
            Description = StringTable.GetString(73877);
            Context = context;

            ReportError(Context, Description);
        }

        public override ParserState2 Open()
        {
            return this;
        }

        public override ParserState2 Fail()
        {
            Context.ErrorCode = (TestStep.ErrorType)ResourceLookup.GetFlag(81032);

            return new ConnectState(Context);
        }

        public override ParserState2 Advance()
        {
            // The gauge refresh is split across events: Advance updates gauges 1, 2, 5 and 6,
            // Flush updates gauge 3, and Report updates gauge 4.
            Context.Display.Gauge1.Value = Context.Device.Reading1;
            Context.Display.Gauge2.Value = Context.Device.Reading2;
            Context.Display.Gauge5.Value = Context.Device.Reading5;
            Context.Display.Gauge6.Value = Context.Device.Reading6;

            return this;
        }

        public override ParserState2 Flush()
        {
            Context.Display.Gauge3.Value = Context.Device.Reading3;

            return this;
        }

        public override ParserState2 Report()
        {
            // Logs the reference value and reading 4 to the owner before copying reading 4 to its
            // gauge.
            SingletonHolder094.Write(Context.Owner, SingletonHolder111.Invoke(StringTable.GetString(73838),
                Context.Device.ReferenceValue.ToString(), Context.Device.Reading4.ToString()));
            Context.Display.Gauge4.Value = Context.Device.Reading4;

            return this;
        }

        public override ParserState2 Resume()
        {
            // Each Resume adds a fixed step to ElapsedTime, then compares it with a fixed limit;
            // once the limit is reached, IsAllowed chooses between the handshake and retry states,
            // and until then it stays active.
            Context.ElapsedTime = Label2.Add(Context.ElapsedTime,
                new Label2(ResourceLookup.GetValue(81036), (Label2.TokenKind)ResourceLookup.GetFlag(81044)));

            if (Label2.GreaterOrEqual(Context.ElapsedTime,
                new Label2(ResourceLookup.GetValue(81048), (Label2.TokenKind)ResourceLookup.GetFlag(81056))))
            {
                if (Context.IsAllowed)
                {
                    return new HandshakeState(Context);
                }

                return new RetryState(Context);
            }

            return this;
        }
    }
}

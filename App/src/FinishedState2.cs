/*
 * Runs the finishing step of a parser state machine. The constructor sets the step's result text,
 * refreshes the device, sets Finished from a looked-up flag and builds a StartState7 on the same
 * context. Enter and Fail stay in this state. Advance, Leave and Abort each publish the context's
 * report when there is one, then pass control to that StartState7.
 */
namespace App
{
    public sealed class FinishedState2 : ParserState3
    {
        private ParserState3 nextState;

        public FinishedState2(Sheet.SheetState d) : base(d)
        {
            StepResult = StringTable.GetString(11519);
            this.CheckDevice();
            // Finished is true only when the looked-up flag is nonzero.
            base.Context.Finished = (ResourceLookup.GetFlag(82712) != 0);
            // Built once here, so all three exits return the same instance.
            this.nextState = new StartState7(base.Context);
        }

        public override ParserState3 Enter()
        {
            return this;
        }
        public override ParserState3 Fail()
        {
            return this;
        }

        public override ParserState3 Advance()
        {
            if (Context.Report != null)
            {
                SingletonHolder088.Publish(Context.Report);
            }

            return this.nextState;
        }

        public override ParserState3 Leave()
        {
            if (Context.Report != null)
            {
                SingletonHolder088.Publish(Context.Report);
            }

            return this.nextState;
        }

        public override ParserState3 Abort()
        {
            if (Context.Report != null)
            {
                SingletonHolder088.Publish(Context.Report);
            }

            return this.nextState;
        }

        private void CheckDevice()
        {
            bool d = Context.Device.Refresh();
        }
    }
}

/*
 * Runs the scanning step. Advance moves Context.Sequence forward and goes to a SearchState while
 * steps remain and the run is not stopped; otherwise it goes to FinishedState2. Fail and Abort
 * each store an error code taken from a looked-up flag before finishing. Enter and Leave stay in
 * this state.
 */
namespace App
{
    public sealed class ScanState2 : ParserState3
    {
        public ScanState2(Sheet.SheetState d) : base(d)
        {
            StepResult = StringTable.GetString(71315);
            base.Context = d;
        }

        public override ParserState3 Enter()
        {
            return this;
        }


        public override ParserState3 Fail()
        {
            Context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(82696);
            return new FinishedState2(Context);
        }

        public override ParserState3 Advance()
        {
            // Both the bound offset and the step size come from lookups, so they set how far past
            // Sequence a step must exist.
            if (Context.Sequence + ResourceLookup.GetFlag(82700) < Context.Steps.Length)
            {
                if (!Context.Stopped)
                {
                    Context.Sequence += ResourceLookup.GetFlag(82704);
                    return new SearchState(Context);
                }
            }
            return new FinishedState2(Context);
        }

        public override ParserState3 Leave()
        {
            return this;
        }


        public override ParserState3 Abort()
        {
            Context.Error = (TestStep.ErrorType)ResourceLookup.GetFlag(82708);
            return new FinishedState2(Context);
        }
    }
}

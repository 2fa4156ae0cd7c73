namespace App
{
    /// <summary>
    /// Base of the PageSource states. Each handler returns the state to use next; returning this
    /// keeps the current one.
    /// </summary>
    public abstract class StateBase
    {
        protected string statusText;

        protected PageSource.SessionContext context;

        protected bool finished;

        public StateBase(PageSource.SessionContext d)
        {
            context = d;
        }

        public string StatusText
        {
            get { return statusText; }
        }

        public abstract StateBase Resolve();

        public abstract StateBase Reset();

        public abstract StateBase Tick();
    }
}

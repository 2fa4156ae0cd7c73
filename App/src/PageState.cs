namespace App
{
    /// <summary>
    /// Base of the DataConnection states. Each handler returns the state to use next; returning
    /// this keeps the current one.
    /// </summary>
    public abstract class PageState
    {
        protected string title;

        protected DataConnection.ConnectionState context;

        protected bool isDone;

        public PageState(DataConnection.ConnectionState d)
        {
            context = d;
        }

        public string Title
        {
            get { return title; }
        }

        public virtual PageState Start()
        {
            return this;
        }

        public virtual PageState Fail()
        {
            return this;
        }

        public virtual PageState Continue()
        {
            return this;
        }

        public virtual PageState Refresh()
        {
            return this;
        }

        public virtual PageState Verify()
        {
            return this;
        }
    }
}

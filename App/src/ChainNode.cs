namespace App
{
    /// <summary>
    /// Base of the script session's chain: each direction returns the node to continue with, this
    /// one unless a subclass moves on. All nodes share the session's state.
    /// </summary>
    public abstract class ChainNode
    {
        protected ScriptSession.SessionState State;

        public ChainNode(ScriptSession.SessionState d)
        {
            State = d;
        }

        public string Title { get; protected set; }

        public virtual ChainNode GetSelf()
        {
            return this;
        }

        public virtual ChainNode AsNode()
        {
            return this;
        }

        public virtual ChainNode GetLeft()
        {
            return this;
        }

        public virtual ChainNode GetRight()
        {
            return this;
        }

        public virtual ChainNode GetParent()
        {
            return this;
        }

        public virtual ChainNode GetChild()
        {
            return this;
        }
    }
}

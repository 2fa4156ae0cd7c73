namespace App
{
    /// <summary>
    /// The node LazyNode hands over to once a script session has finished: it rests here until
    /// the next run builds a new chain.
    /// </summary>
    public sealed class Loader : ChainNode
    {
        public Loader(ScriptSession.SessionState d) : base(d)
        {
        }
    }
}

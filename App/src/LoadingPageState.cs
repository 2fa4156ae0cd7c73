namespace App
{
    /// <summary>
    /// End of a data run, entered once the callback has fired; every handler keeps this state.
    /// </summary>
    public sealed class LoadingPageState : PageState
    {
        public LoadingPageState(DataConnection.ConnectionState d) : base(d)
        {
        }
    }
}

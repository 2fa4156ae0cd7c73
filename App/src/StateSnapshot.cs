namespace App
{
    /// <summary>
    /// One item of a plan's step list: a test step, or a step of the old plan format.
    /// </summary>
    public interface StateSnapshot
    {
        string Label { get; }

        Callback Status { get; set; }
    }
}

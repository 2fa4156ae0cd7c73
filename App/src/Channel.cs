namespace App
{
    /// <summary>
    /// The channel a CalcBridge step is given; no member of it is read.
    /// </summary>
    public class Channel
    {
    }
}

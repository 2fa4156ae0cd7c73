namespace App
{
    /// <summary>
    /// The State record of a plan file.
    /// </summary>
    public interface ConversionState
    {
        bool IsReadOnly { get; set; }
    }
}

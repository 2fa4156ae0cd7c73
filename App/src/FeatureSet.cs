namespace App
{
    /// <summary>
    /// The features a licence tier allows.
    /// </summary>
    public class FeatureSet
    {
    }
}

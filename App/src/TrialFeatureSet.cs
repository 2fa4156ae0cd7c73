namespace App
{
    public sealed class TrialFeatureSet : FeatureSet
    {
    }
}

namespace App
{
    public sealed class FullFeatureSet : FeatureSet
    {
    }
}

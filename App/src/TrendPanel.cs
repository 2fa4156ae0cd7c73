namespace App
{
    public sealed class TrendPanel : BaseForm2
    {
    }
}

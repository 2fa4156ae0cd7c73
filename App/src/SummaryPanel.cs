namespace App
{
    public sealed class SummaryPanel : BaseForm2
    {
    }
}

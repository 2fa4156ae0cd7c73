namespace App
{
    public sealed class HistoryPanel : BaseForm2
    {
    }
}

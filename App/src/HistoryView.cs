namespace App
{
    /// <summary>
    /// A view of MainForm4's step-detail navigator.
    /// </summary>
    public sealed class HistoryView : BaseForm2
    {
    }
}

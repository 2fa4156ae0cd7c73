namespace App
{
    public sealed class ReportPanel : BaseForm2
    {
    }
}

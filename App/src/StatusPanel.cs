namespace App
{
    public sealed class StatusPanel : BaseForm2
    {
    }
}

namespace App
{
    public sealed class ToolPanel : BaseForm2
    {
    }
}

namespace App
{
    public sealed class InfoPanel : BaseForm2
    {
    }
}

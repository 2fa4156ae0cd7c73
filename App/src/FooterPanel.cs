namespace App
{
    public sealed class FooterPanel : BaseForm2
    {
    }
}

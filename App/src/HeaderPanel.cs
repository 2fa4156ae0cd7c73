namespace App
{
    public sealed class HeaderPanel : BaseForm2
    {
    }
}

namespace App
{
    public sealed class DetailPanel : BaseForm2
    {
    }
}

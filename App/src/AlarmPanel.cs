namespace App
{
    public sealed class AlarmPanel : BaseForm2
    {
    }
}

namespace App
{
    public sealed class SettingsPanel : BaseForm2
    {
    }
}

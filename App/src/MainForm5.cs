namespace App
{
    /// <summary>
    /// A panel of MainForm2's content area.
    /// </summary>
    public sealed class MainForm5 : BaseForm2
    {
    }
}

namespace App
{
    /// <summary>
    /// The overview of MainForm4's step-detail navigator: its home view, shown by its key.
    /// </summary>
    public sealed class OverviewView : BaseForm2
    {
        public OverviewView()
        {
            Name = StringTable.GetString(1268);
        }
    }
}

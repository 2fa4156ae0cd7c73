namespace App
{
    /// <summary>
    /// A named setting that holds a step status.
    /// </summary>
    public sealed class ChoiceBox : NamedValue<Callback>
    {
        public ChoiceBox(string name) : base(name)
        {
        }
    }
}

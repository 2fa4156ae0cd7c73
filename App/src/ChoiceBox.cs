namespace App
{
    /// <summary>Settings box bound to a fixed key that holds a Callback value.</summary>
    public class ChoiceBox : ValueBox<Callback>
    {
        public ChoiceBox(string name)
            : base(name)
        {
        }
    }
}

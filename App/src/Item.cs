namespace App
{
    /// <summary>
    /// A named setting value with the number of decimals it is shown with.
    /// </summary>
    public class Item<T> : NamedValue<T>
    {
        public Item(string name, T value, bool optional = false) : base(name, value, optional)
        {
        }

        public Item(string name, T value, int decimals, bool optional) : base(name, value, optional)
        {
            Decimals = decimals;
        }

        public int Decimals { get; }
    }
}

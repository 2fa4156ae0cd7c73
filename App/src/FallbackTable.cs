namespace App
{
    /// <summary>
    /// An item table without run costs, used to read and convert plans.
    /// </summary>
    public sealed class FallbackTable : DocumentOptions
    {
        public void Register<T>(string name, string text, bool permitted) where T : StateSnapshot, new()
        {
            Add(name, () => Apply(new T(), text, permitted));
        }
    }
}

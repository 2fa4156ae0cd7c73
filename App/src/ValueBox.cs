namespace App
{
    /// <summary>
    /// A named setting value; see <see cref="NamedValue{T}"/>.
    /// </summary>
    public class ValueBox<T> : NamedValue<T>
    {
        public ValueBox(string name, T value = default, bool optional = false) : base(name, value, optional)
        {
        }
    }
}

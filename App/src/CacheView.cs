namespace App
{
    /// <summary>
    /// A collection of samples and the value they give together.
    /// </summary>
    public interface CacheView<T>
    {
        T Value { get; }

        void Add(T item);

        void Clear();
    }
}

using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Samples collected in order; Value is their median, or the default while there is none.
    /// </summary>
    public class RecordList<T> : CacheView<T>
    {
        private readonly List<T> items = new List<T>();

        T CacheView<T>.Value
        {
            get
            {
                if (items.Count == 0)
                {
                    return default;
                }
                List<T> sorted = new List<T>(items);
                sorted.Sort();
                return sorted[sorted.Count / 2];
            }
        }

        void CacheView<T>.Add(T item) => items.Add(item);

        void CacheView<T>.Clear() => items.Clear();
    }
}

using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// A range between a low and a high bound.
    /// </summary>
    public class ItemCache<T>
    {
        public ItemCache(T low, T high)
        {
            Low = low;
            High = high;
        }

        public T Low { get; set; }

        public T High { get; set; }

        public T Lower { get => Low; set => Low = value; }
        public T LowerLimit { get => Low; set => Low = value; }
        public T Min { get => Low; set => Low = value; }
        public T Minimum { get => Low; set => Low = value; }
        public T First => Low;
        public T Current => Low;
        public T Anchor => Low;
        public T Value => Low;
        public T Level => Low;
        public T FirstPoint => Low;
        public T Upper { get => High; set => High = value; }
        public T UpperLimit { get => High; set => High = value; }
        public T Max { get => High; set => High = value; }
        public T Maximum { get => High; set => High = value; }
        public T Limits => High;
        public T Thresholds => High;
        public T Defaults => High;
        public T SecondPoint => High;

        /// <summary>Bound 0 is the low one, any other the high one.</summary>
        public T this[int index]
        {
            get => index == 0 ? Low : High;
            set
            {
                if (index == 0)
                {
                    Low = value;
                }
                else
                {
                    High = value;
                }
            }
        }

        /// <summary>
        /// Whether value lies between the bounds; a value equal to the low bound counts when
        /// withLow is not 0, one equal to the high bound when withHigh is set.
        /// </summary>
        public bool Includes(T value, int withLow, bool withHigh)
        {
            int low = Comparer<T>.Default.Compare(value, Low);
            int high = Comparer<T>.Default.Compare(value, High);
            return (low > 0 || (low == 0 && withLow != 0)) && (high < 0 || (high == 0 && withHigh));
        }

        public bool Contains(T value) => Includes(value, 1, true);
        public bool IsValid(T value) => Contains(value);
        public bool Matches(T value) => Contains(value);
        public bool Check(T value, int withLow) => Includes(value, withLow, true);

        public ItemCache<T> Clone() => new ItemCache<T>(Low, High);
    }
}

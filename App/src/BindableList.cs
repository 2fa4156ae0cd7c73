namespace App
{
    /// <summary>
    /// A named range of values with the ratio that goes with it.
    /// </summary>
    public class BindableList<T>
    {
        public BindableList(string name, ItemCache<T> range = null, Anchor limit = default, bool enabled = false)
        {
            Name = name;
            Range = range ?? new ItemCache<T>(default, default);
            Limit = limit;
            Enabled = enabled;
        }

        public string Name { get; }

        public bool Enabled { get; }

        public ItemCache<T> Range { get; set; }

        public ItemCache<T> Limits { get => Range; set => Range = value; }
        public ItemCache<T> Cache { get => Range; set => Range = value; }
        public ItemCache<T> Items { get => Range; set => Range = value; }
        public ItemCache<T> Bounds { get => Range; set => Range = value; }
        public ItemCache<T> Sensor { get => Range; set => Range = value; }

        public Anchor Limit { get; set; }

        public Anchor Anchor { get => Limit; set => Limit = value; }
        public Anchor AnchorPoint { get => Limit; set => Limit = value; }
        public Anchor Annotation { get => Limit; set => Limit = value; }
        public Anchor Marker { get => Limit; set => Limit = value; }
        public Anchor Mode { get => Limit; set => Limit = value; }
        public Anchor Options { get => Limit; set => Limit = value; }
        public Anchor IsEnabled { get => Limit; set => Limit = value; }
        public Anchor Unit { get => Limit; set => Limit = value; }

        public bool Contains(T value) => Range.Contains(value);
        public bool IsDue(T value) => Contains(value);

        public BindableList<T> Clone() => new BindableList<T>(Name, Range.Clone(), Limit, Enabled);
    }
}

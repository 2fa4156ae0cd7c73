namespace App
{
    /// <summary>
    /// The handle of the device link: an amount and its kind.
    /// </summary>
    public struct Handle
    {
        public enum HandleKind
        {
        }

        public Handle(double value, HandleKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public double Value { get; }

        public HandleKind Kind { get; }

        public static bool Matches(Handle a, Handle b) => a.Value == b.Value;
    }
}

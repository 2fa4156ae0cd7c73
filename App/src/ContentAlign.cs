using System;

namespace App
{
    /// <summary>
    /// An amount and its unit.
    /// </summary>
    public struct ContentAlign : IComparable<ContentAlign>
    {
        public enum AlignKind
        {
        }

        public ContentAlign(double value, AlignKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public double Value { get; }

        public AlignKind Kind { get; }

        public int CompareTo(ContentAlign other) => Value.CompareTo(other.Value);

        /// <summary>Merges two alignments by adding their amounts, in the unit of the first.</summary>
        public static ContentAlign Combine(ContentAlign a, ContentAlign b) => new ContentAlign(a.Value + b.Value, a.Kind);

        public static bool AreEqual(ContentAlign a, ContentAlign b) => a.CompareTo(b) == 0;
        public static bool Matches(ContentAlign a, ContentAlign b) => AreEqual(a, b);

        public static string ToText(AlignKind kind) => kind.ToString();

        public override string ToString() => Value + " " + ToText(Kind);
        public string Serialize() => Value.ToString("R") + " " + Kind;

        public static ContentAlign Parse(string text)
        {
            string[] part = text.Split(' ');
            return new ContentAlign(double.Parse(part[0]), (AlignKind)Enum.Parse(typeof(AlignKind), part[1]));
        }
    }
}

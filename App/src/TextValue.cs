using System;

namespace App
{
    /// <summary>
    /// An amount and its unit. No unit is named in the code, so a value is compared as it was
    /// given.
    /// </summary>
    public struct TextValue : IComparable<TextValue>
    {
        public enum ModeKind
        {
        }

        public TextValue(double value, ModeKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public double Value { get; }

        public ModeKind Kind { get; }

        /// <summary>Whether a mode other than the plain one (0) is chosen.</summary>
        public bool IsExtended => Value != 0;

        public double ValueFor(ModeKind kind) => Value;
        public double Format(ModeKind kind) => ValueFor(kind);

        public int CompareTo(TextValue other) => Value.CompareTo(other.Value);

        public static bool AreEqual(TextValue a, TextValue b) => a.CompareTo(b) == 0;

        public static string GetText(ModeKind kind) => kind.ToString();

        public string Format(string format) => Value.ToString(format) + " " + GetText(Kind);
        public override string ToString() => Value + " " + GetText(Kind);
        public string Serialize() => Value.ToString("R") + " " + Kind;

        public static TextValue Parse(string text)
        {
            string[] part = text.Split(' ');
            return new TextValue(double.Parse(part[0]), (ModeKind)Enum.Parse(typeof(ModeKind), part[1]));
        }
    }
}

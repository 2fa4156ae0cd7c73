using System;

namespace App
{
    /// <summary>
    /// A ratio: an amount and its unit. No unit is named in the code, so a value is read back as
    /// it was given.
    /// </summary>
    public struct Anchor : IComparable<Anchor>
    {
        public enum AnnotationKind
        {
        }

        public Anchor(double value, AnnotationKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public double Value { get; }

        public AnnotationKind Kind { get; }

        public double ToValue(AnnotationKind kind) => Value;
        public double ValueIn(AnnotationKind kind) => ToValue(kind);
        public double Measure(AnnotationKind kind) => ToValue(kind);

        public int CompareTo(Anchor other) => Value.CompareTo(other.ToValue(Kind));

        public static bool AreDifferent(Anchor a, Anchor b) => a.CompareTo(b) != 0;

        public string Format(string format) => Value.ToString(format) + " " + Kind;
        public string ToText(int decimals) => Format("F" + decimals);
        public override string ToString() => Value + " " + Kind;
        public string Serialize() => Format("R");
        public string ToText() => Serialize();

        public static Anchor Parse(string text)
        {
            string[] part = text.Split(' ');
            return new Anchor(double.Parse(part[0]), (AnnotationKind)Enum.Parse(typeof(AnnotationKind), part[1]));
        }
    }
}

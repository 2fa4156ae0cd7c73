using System;
using System.Globalization;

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

        public override string ToString() => Value + " " + Kind;
        public string Serialize() => Value.ToString("R", CultureInfo.InvariantCulture);
    }
}

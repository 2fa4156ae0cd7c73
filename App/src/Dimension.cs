using System;

namespace App
{
    /// <summary>
    /// A volume: an amount, the reference it was taken at and its unit. No unit is named in the
    /// code, so a value is read back as it was given whatever unit and reference are asked for.
    /// </summary>
    public struct Dimension : IComparable<Dimension>
    {
        public enum ElementKind
        {
        }

        public Dimension(double value, double reference, ElementKind kind)
        {
            Value = value;
            Reference = reference;
            Kind = kind;
        }

        public double Value { get; }

        public double Reference { get; }

        public ElementKind Kind { get; }

        public double ToValue(ElementKind kind, double reference) => Value;
        public double ValueIn(ElementKind kind, double reference) => ToValue(kind, reference);
        public double GetValue(ElementKind kind, double reference) => ToValue(kind, reference);

        public int CompareTo(Dimension other) => Value.CompareTo(other.Value);

        public static Dimension Add(Dimension a, Dimension b) => new Dimension(a.Value + b.Value, a.Reference, a.Kind);
        public static Dimension Subtract(Dimension a, Dimension b) => new Dimension(a.Value - b.Value, a.Reference, a.Kind);
        public static Dimension Divide(Dimension a, double divisor) => new Dimension(a.Value / divisor, a.Reference, a.Kind);

        public static bool AreEqual(Dimension a, Dimension b) => a.CompareTo(b) == 0;
        public static bool Differ(Dimension a, Dimension b) => !AreEqual(a, b);
        public static bool NotEqual(Dimension a, Dimension b) => !AreEqual(a, b);
        public static bool GreaterThan(Dimension a, Dimension b) => a.CompareTo(b) > 0;

        public static string GetUnitText(ElementKind kind) => kind.ToString();

        public string Format(int decimals) => Value.ToString("F" + decimals) + " " + GetUnitText(Kind);
        public string ToText(int decimals) => Format(decimals);
        public override string ToString() => Value + " " + GetUnitText(Kind);
        public string Serialize() => Value.ToString("R") + " " + Reference.ToString("R") + " " + Kind;

        public static Dimension Parse(string text)
        {
            string[] part = text.Split(' ');
            return new Dimension(double.Parse(part[0]), double.Parse(part[1]), (ElementKind)Enum.Parse(typeof(ElementKind), part[2]));
        }
    }
}

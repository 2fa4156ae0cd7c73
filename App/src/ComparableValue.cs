using System;

namespace App
{
    /// <summary>
    /// An amount and its unit. No unit is named in the code, so a value is compared and shown as
    /// it was given.
    /// </summary>
    public struct ComparableValue : IComparable<ComparableValue>
    {
        public enum DateStyle
        {
        }

        public ComparableValue(string text, DateStyle style) : this(double.Parse(text), style) { }

        public ComparableValue(double value, DateStyle style)
        {
            Value = value;
            Kind = style;
        }

        public double Value { get; }

        public DateStyle Kind { get; }

        public DateStyle Reference => Kind;

        public double ValueIn(DateStyle style) => Value;
        public double ValueFor(DateStyle style) => ValueIn(style);
        public double GetValue(DateStyle style) => ValueIn(style);
        public double Format(DateStyle style) => ValueIn(style);

        public int CompareTo(ComparableValue other) => Value.CompareTo(other.Value);

        public static ComparableValue Add(ComparableValue a, ComparableValue b) => new ComparableValue(a.Value + b.Value, a.Kind);
        public static ComparableValue Subtract(ComparableValue a, ComparableValue b) => new ComparableValue(a.Value - b.Value, a.Kind);

        public static bool AreEqual(ComparableValue a, ComparableValue b) => a.CompareTo(b) == 0;
        public static bool Matches(ComparableValue a, ComparableValue b) => AreEqual(a, b);
        public static bool Differ(ComparableValue a, ComparableValue b) => !AreEqual(a, b);
        public static bool NotEqual(ComparableValue a, ComparableValue b) => !AreEqual(a, b);
        public static bool IsGreater(ComparableValue a, ComparableValue b) => a.CompareTo(b) > 0;
        public static bool IsGreaterThan(ComparableValue a, ComparableValue b) => IsGreater(a, b);
        public static bool IsLessThan(ComparableValue a, ComparableValue b) => a.CompareTo(b) < 0;
        public static bool IsAtLeast(ComparableValue a, ComparableValue b) => !IsLessThan(a, b);
        public static bool Compare(ComparableValue a, ComparableValue b) => IsAtLeast(a, b);

        public string Format() => Value + " " + Kind;
        public string Describe() => Format();
        public string ToDisplayString() => Format();
        public string ToText() => Format();
        public string ToText(int decimals) => Value.ToString("F" + decimals) + " " + Kind;
        public string Resolve() => Format();
        public string ToValue() => Format();
        public override string ToString() => Format();
        public string Serialize() => Value.ToString("R") + " " + Kind;

        public static ComparableValue Parse(string text)
        {
            string[] part = text.Split(' ');
            return new ComparableValue(double.Parse(part[0]), (DateStyle)Enum.Parse(typeof(DateStyle), part[1]));
        }
    }
}

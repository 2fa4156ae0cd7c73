using System;

namespace App
{
    /// <summary>
    /// An amount and its unit. No unit is named in the code, so a value is read back as it was
    /// given.
    /// </summary>
    public struct DecimalBinding : IComparable<DecimalBinding>
    {
        public enum DecimalStyle
        {
        }

        public DecimalBinding(double value, DecimalStyle style)
        {
            Value = value;
            Kind = style;
        }

        public double Value { get; }

        public DecimalStyle Kind { get; }

        public double GetValue(DecimalStyle style) => Value;

        public int CompareTo(DecimalBinding other) => Value.CompareTo(other.Value);

        public static DecimalBinding Add(DecimalBinding a, DecimalBinding b) => new DecimalBinding(a.Value + b.Value, a.Kind);
        public static DecimalBinding Multiply(DecimalBinding a, double factor) => new DecimalBinding(a.Value * factor, a.Kind);

        public static bool AreEqual(DecimalBinding a, DecimalBinding b) => a.CompareTo(b) == 0;
        public static bool NotEqual(DecimalBinding a, DecimalBinding b) => !AreEqual(a, b);
        public static bool GreaterOrEqual(DecimalBinding a, DecimalBinding b) => a.CompareTo(b) >= 0;
        public static bool LessOrEqual(DecimalBinding a, DecimalBinding b) => a.CompareTo(b) <= 0;

        public override string ToString() => Value + " " + Kind;
        public string Serialize() => Value.ToString("R") + " " + Kind;

        public static DecimalBinding Parse(string text)
        {
            string[] part = text.Split(' ');
            return new DecimalBinding(double.Parse(part[0]), (DecimalStyle)Enum.Parse(typeof(DecimalStyle), part[1]));
        }
    }
}

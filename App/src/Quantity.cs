using System;

namespace App
{
    /// <summary>
    /// An amount and its unit. No unit is named in the code, so a value is read back as it was
    /// given.
    /// </summary>
    public struct Quantity : IComparable<Quantity>
    {
        public enum QuantityUnit
        {
        }

        public Quantity(double value, QuantityUnit unit)
        {
            Value = value;
            Kind = unit;
        }

        public double Value { get; }

        public QuantityUnit Kind { get; }

        public double ToUnit(QuantityUnit unit) => Value;
        public Quantity ConvertTo(QuantityUnit unit) => new Quantity(ToUnit(unit), unit);
        public Quantity Round(int decimals) => new Quantity(Math.Round(Value, decimals), Kind);

        public int CompareTo(Quantity other) => Value.CompareTo(other.Value);

        public string FormatAs(QuantityUnit unit, int decimals) => ToUnit(unit).ToString("F" + decimals) + " " + unit;
        public override string ToString() => Value + " " + Kind;
        public string Serialize() => Value.ToString("R") + " " + Kind;

        public static Quantity Parse(string text)
        {
            string[] part = text.Split(' ');
            return new Quantity(double.Parse(part[0]), (QuantityUnit)Enum.Parse(typeof(QuantityUnit), part[1]));
        }
    }
}

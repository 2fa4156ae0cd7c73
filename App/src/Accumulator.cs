using System;

namespace App
{
    /// <summary>
    /// An amount and its unit. The unit type is named LengthUnit or Unit by the callers. No unit is
    /// named, so a value is read back as it was given.
    /// </summary>
    public struct Accumulator : IComparable<Accumulator>
    {
        public enum LengthUnit
        {
        }

        public enum Unit
        {
        }

        public Accumulator(double value, LengthUnit unit)
        {
            Value = value;
            Kind = unit;
        }

        public double Value { get; }

        public LengthUnit Kind { get; }

        public double ValueIn(LengthUnit unit) => Value;
        public double ValueIn(Unit unit) => ValueIn((LengthUnit)unit);

        public int CompareTo(Accumulator other) => Value.CompareTo(other.Value);

        public static Accumulator Subtract(Accumulator a, Accumulator b) => new Accumulator(a.Value - b.Value, a.Kind);

        public static bool AreEqual(Accumulator a, Accumulator b) => a.CompareTo(b) == 0;
        public static bool AreDifferent(Accumulator a, Accumulator b) => !AreEqual(a, b);
        public static bool Differ(Accumulator a, Accumulator b) => !AreEqual(a, b);

        public override string ToString() => Value + " " + Kind;
        public string Serialize() => Value.ToString("R") + " " + Kind;
        public string ToText() => Serialize();

        public static Accumulator Parse(string text)
        {
            string[] part = text.Split(' ');
            return new Accumulator(double.Parse(part[0]), (LengthUnit)Enum.Parse(typeof(LengthUnit), part[1]));
        }
    }
}

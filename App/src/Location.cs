using System;

namespace App
{
    /// <summary>
    /// An amount and its unit. The unit type is named Unit or OutputLine by the callers.
    /// </summary>
    public struct Location : IComparable<Location>
    {
        public enum Unit
        {
        }

        public enum OutputLine
        {
        }

        public Location(double value, Unit unit)
        {
            Value = value;
            Kind = unit;
        }

        public Location(double value, OutputLine line) : this(value, (Unit)line) { }

        public double Value { get; }

        public Unit Kind { get; }

        public int CompareTo(Location other) => Value.CompareTo(other.Value);

        /// <summary>A position moved by an offset, in the unit of the position.</summary>
        public static Location Create(Location position, Location offset) => new Location(position.Value + offset.Value, position.Kind);

        public static bool IsAtLeast(Location a, Location b) => a.CompareTo(b) >= 0;

        public string ToText(int decimals) => Value.ToString("F" + decimals) + " " + Kind;
        public override string ToString() => Value + " " + Kind;
        public string Serialize() => Value.ToString("R") + " " + Kind;

        public static Location Parse(string text)
        {
            string[] part = text.Split(' ');
            return new Location(double.Parse(part[0]), (Unit)Enum.Parse(typeof(Unit), part[1]));
        }
    }
}

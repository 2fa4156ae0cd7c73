using System;

namespace App
{
    /// <summary>
    /// An amount and its unit.
    /// </summary>
    public struct Waypoint : IComparable<Waypoint>
    {
        public enum Unit
        {
        }

        public Waypoint(double value, Unit unit)
        {
            Value = value;
            Kind = unit;
        }

        public double Value { get; }

        public Unit Kind { get; }

        public int CompareTo(Waypoint other) => Value.CompareTo(other.Value);

        public override string ToString() => Value + " " + Kind;
    }
}

using System;

namespace App
{
    /// <summary>
    /// An amount and its unit.
    /// </summary>
    public struct Coordinate : IComparable<Coordinate>
    {
        public enum CoordinateKind
        {
        }

        public Coordinate(double value, CoordinateKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public double Value { get; }

        public CoordinateKind Kind { get; }

        public int CompareTo(Coordinate other) => Value.CompareTo(other.Value);

        public static bool AreEqual(Coordinate a, Coordinate b) => a.CompareTo(b) == 0;
        public static bool Differ(Coordinate a, Coordinate b) => !AreEqual(a, b);

        public override string ToString() => Value + " " + Kind;
        public string Serialize() => Value.ToString("R") + " " + Kind;

        public static Coordinate Parse(string text)
        {
            string[] part = text.Split(' ');
            return new Coordinate(double.Parse(part[0]), (CoordinateKind)Enum.Parse(typeof(CoordinateKind), part[1]));
        }
    }
}

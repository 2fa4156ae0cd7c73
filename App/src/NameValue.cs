using System;

namespace App
{
    /// <summary>
    /// An amount and its unit.
    /// </summary>
    public struct NameValue : IComparable<NameValue>
    {
        public enum ValueKind
        {
        }

        public NameValue(double value, ValueKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public double Value { get; }

        public ValueKind Kind { get; }

        public int CompareTo(NameValue other) => Value.CompareTo(other.Value);

        public override string ToString() => Value + " " + Kind;
        public string Serialize() => Value.ToString("R") + " " + Kind;

        public static NameValue Parse(string text)
        {
            string[] part = text.Split(' ');
            return new NameValue(double.Parse(part[0]), (ValueKind)Enum.Parse(typeof(ValueKind), part[1]));
        }
    }
}

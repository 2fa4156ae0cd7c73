using System;

namespace App
{
    /// <summary>
    /// An amount and its unit. The unit type is named ScaleKind or Unit by the callers.
    /// </summary>
    public struct ScaledValue : IComparable<ScaledValue>
    {
        public enum ScaleKind
        {
        }

        public enum Unit
        {
        }

        public ScaledValue(double value, ScaleKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public ScaledValue(double value, Unit unit) : this(value, (ScaleKind)unit) { }

        public double Value { get; }

        public ScaleKind Kind { get; }

        public int CompareTo(ScaledValue other) => Value.CompareTo(other.Value);

        public override string ToString() => Value + " " + Kind;
    }
}

using System;

namespace App
{
    /// <summary>
    /// An amount, the reference it was taken at and its unit. The unit type is named ItemKind,
    /// RangeKind or Unit by the callers. No unit is named, so a value is shown as it was given.
    /// </summary>
    public struct RangeItem : IComparable<RangeItem>
    {
        public enum ItemKind
        {
        }

        public enum RangeKind
        {
        }

        public enum Unit
        {
        }

        public RangeItem(double value, double reference, ItemKind kind)
        {
            Value = value;
            Reference = reference;
            Kind = kind;
        }

        public RangeItem(double value, double reference, RangeKind kind) : this(value, reference, (ItemKind)kind) { }

        public double Value { get; }

        public double Reference { get; }

        public ItemKind Kind { get; }

        public int CompareTo(RangeItem other) => Value.CompareTo(other.Value);

        public string FormatAs(Unit unit, double reference, int decimals) => Value.ToString("F" + decimals) + " " + unit;
        public override string ToString() => Value + " " + Kind;
    }
}

using System;

namespace App
{
    /// <summary>
    /// An amount and its unit. The unit type is named ItemKind, ChoiceKind, Kind or Unit by the
    /// callers; the other names convert to ItemKind. No unit is named, so a value is read back as
    /// it was given.
    /// </summary>
    public struct ChoiceItem : IComparable<ChoiceItem>
    {
        public enum ItemKind
        {
        }

        public enum ChoiceKind
        {
        }

        public enum Kind
        {
        }

        public enum Unit
        {
        }

        public ChoiceItem(double value, ItemKind kind)
        {
            Value = value;
            unit = kind;
        }

        public ChoiceItem(double value, ChoiceKind kind) : this(value, (ItemKind)kind) { }
        public ChoiceItem(double value, Kind kind) : this(value, (ItemKind)kind) { }

        private readonly ItemKind unit;

        public double Value { get; }


        public double ToValue(ChoiceKind kind) => Value;

        public int CompareTo(ChoiceItem other) => Value.CompareTo(other.Value);

        public static bool AreEqual(ChoiceItem a, ChoiceItem b) => a.CompareTo(b) == 0;
        public static bool GreaterOrEqual(ChoiceItem a, ChoiceItem b) => a.CompareTo(b) >= 0;
        public static bool LessOrEqual(ChoiceItem a, ChoiceItem b) => a.CompareTo(b) <= 0;

        public static string GetText(ItemKind kind) => kind.ToString();
        public static string GetUnitText(ChoiceKind kind) => GetText((ItemKind)kind);

        public string FormatAs(Unit unit, int decimals) => Value.ToString("F" + decimals) + " " + GetText((ItemKind)unit);
        public override string ToString() => Value + " " + GetText(unit);
        public string Serialize() => Value.ToString("R") + " " + unit;

        public static ChoiceItem Parse(string text)
        {
            string[] part = text.Split(' ');
            return new ChoiceItem(double.Parse(part[0]), (ItemKind)Enum.Parse(typeof(ItemKind), part[1]));
        }
    }
}

using System;

namespace App
{
    /// <summary>
    /// A pressure: an amount and its unit. No unit is named in the code, so no factors between
    /// units are known and a value is read back as it was given.
    /// </summary>
    public struct ChangeNotice : IComparable<ChangeNotice>
    {
        public enum ChangeKind
        {
        }

        public ChangeNotice(double value, ChangeKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public double Value { get; }

        public ChangeKind Kind { get; }

        public ChangeKind Unit => Kind;

        public double ToValue(ChangeKind kind) => Value;
        public double ValueIn(ChangeKind kind) => ToValue(kind);
        public double ValueFor(ChangeKind kind) => ToValue(kind);
        public double ConvertTo(ChangeKind kind) => ToValue(kind);
        public double ToUnit(ChangeKind kind) => ToValue(kind);
        public double GetValue(ChangeKind kind) => ToValue(kind);
        public double Format(ChangeKind kind) => ToValue(kind);
        public double GetMaximum(ChangeKind kind) => ToValue(kind);
        public double GetValue(ChangeKind kind, int decimals) => Math.Round(ToValue(kind), decimals);
        public ChangeNotice Round(int decimals) => new ChangeNotice(Math.Round(Value, decimals), Kind);

        public int CompareTo(ChangeNotice other) => Value.CompareTo(other.ToValue(Kind));

        public static ChangeNotice Add(ChangeNotice a, ChangeNotice b) => new ChangeNotice(a.Value + b.ToValue(a.Kind), a.Kind);
        public static ChangeNotice Upper(ChangeNotice a, ChangeNotice b) => Add(a, b);
        public static ChangeNotice Subtract(ChangeNotice a, ChangeNotice b) => new ChangeNotice(a.Value - b.ToValue(a.Kind), a.Kind);
        public static ChangeNotice Lower(ChangeNotice a, ChangeNotice b) => Subtract(a, b);
        public static ChangeNotice Min(ChangeNotice a, ChangeNotice b) => IsGreater(a, b) ? b : a;
        public static ChangeNotice Max(ChangeNotice a, ChangeNotice b) => IsGreater(a, b) ? a : b;

        public static bool AreEqual(ChangeNotice a, ChangeNotice b) => a.CompareTo(b) == 0;
        public static bool Matches(ChangeNotice a, ChangeNotice b) => AreEqual(a, b);
        public static bool IsGreater(ChangeNotice a, ChangeNotice b) => a.CompareTo(b) > 0;
        public static bool Exceeds(ChangeNotice a, ChangeNotice b) => IsGreater(a, b);
        public static bool IsAtLeast(ChangeNotice a, ChangeNotice b) => a.CompareTo(b) >= 0;
        public static bool Contains(ItemCache<ChangeNotice> levels, ChangeNotice level) => levels.Contains(level);

        public static string GetUnitText(ChangeKind kind) => kind.ToString();
        public static string GetText(ChangeKind kind) => GetUnitText(kind);
        public static string GetName(ChangeKind kind) => GetUnitText(kind);
        public static string ToText(ChangeKind kind) => GetUnitText(kind);

        public string Format(string format) => Value.ToString(format) + " " + GetUnitText(Kind);
        public string Format(int decimals) => Format("F" + decimals);
        public string GetText(int decimals) => Format(decimals);
        public override string ToString() => Format("G");
        public string Serialize() => Value.ToString("R") + " " + Kind;
        public string ToValueString() => Serialize();

        public static ChangeNotice Parse(string text)
        {
            string[] part = text.Split(' ');
            return new ChangeNotice(double.Parse(part[0]), (ChangeKind)Enum.Parse(typeof(ChangeKind), part[1]));
        }
    }
}

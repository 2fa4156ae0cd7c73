using System;

namespace App
{
    /// <summary>
    /// A time: an amount and the unit it was given in.
    /// </summary>
    public struct Label2 : IComparable<Label2>
    {
        public enum TokenKind
        {
            Milliseconds,
            Seconds
        }

        private static readonly double[] Seconds = { 0.001, 1 };
        private static readonly string[] Units = { "ms", "s" };

        public Label2(double value, TokenKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public double Value { get; }

        public TokenKind Kind { get; }

        public void Apply(double value, TokenKind kind) => this = new Label2(value, kind);
        public void SetValue(double value, TokenKind kind) => Apply(value, kind);

        public double ToValue(TokenKind kind) => Value * Seconds[(int)Kind] / Seconds[(int)kind];
        public double ValueIn(TokenKind kind) => ToValue(kind);
        public double ConvertTo(TokenKind kind) => ToValue(kind);
        public double ValueFor(TokenKind kind) => ToValue(kind);
        public double GetValue(TokenKind kind) => ToValue(kind);
        public double ToUnit(TokenKind kind) => ToValue(kind);
        public double ToUnits(TokenKind kind) => ToValue(kind);
        public double Format(TokenKind kind) => ToValue(kind);

        public int CompareTo(Label2 other) => Value.CompareTo(other.ToValue(Kind));

        public static Label2 Add(Label2 a, Label2 b) => new Label2(a.Value + b.ToValue(a.Kind), a.Kind);
        public static Label2 Subtract(Label2 a, Label2 b) => new Label2(a.Value - b.ToValue(a.Kind), a.Kind);
        public static Label2 Multiply(Label2 a, double factor) => new Label2(a.Value * factor, a.Kind);
        public static Label2 Multiply(double factor, Label2 a) => Multiply(a, factor);
        public static Label2 Scale(Label2 a, double factor) => Multiply(a, factor);
        public static Label2 Divide(Label2 a, double divisor) => new Label2(a.Value / divisor, a.Kind);

        public static bool AreEqual(Label2 a, Label2 b) => a.CompareTo(b) == 0;
        public static bool Matches(Label2 a, Label2 b) => AreEqual(a, b);
        public static bool Check(Label2 a, Label2 b) => AreEqual(a, b);
        public static bool AreDifferent(Label2 a, Label2 b) => !AreEqual(a, b);
        public static bool Differs(Label2 a, Label2 b) => !AreEqual(a, b);
        public static bool IsGreater(Label2 a, Label2 b) => a.CompareTo(b) > 0;
        public static bool IsGreaterThan(Label2 a, Label2 b) => IsGreater(a, b);
        public static bool GreaterThan(Label2 a, Label2 b) => IsGreater(a, b);
        public static bool Exceeds(Label2 a, Label2 b) => IsGreater(a, b);
        public static bool IsBeyond(Label2 a, Label2 b) => IsGreater(a, b);
        public static bool IsLess(Label2 a, Label2 b) => a.CompareTo(b) < 0;
        public static bool IsLessThan(Label2 a, Label2 b) => IsLess(a, b);
        public static bool LessThan(Label2 a, Label2 b) => IsLess(a, b);
        public static bool IsBelow(Label2 a, Label2 b) => IsLess(a, b);
        public static bool GreaterOrEqual(Label2 a, Label2 b) => !IsLess(a, b);
        public static bool HasReached(Label2 a, Label2 b) => !IsLess(a, b);
        public static bool IsReached(Label2 a, Label2 b) => !IsLess(a, b);
        public static bool LessOrEqual(Label2 a, Label2 b) => !IsGreater(a, b);
        public static bool IsLessOrEqual(Label2 a, Label2 b) => !IsGreater(a, b);

        public static string GetUnitText(TokenKind kind) => Units[(int)kind];
        public static string GetText(TokenKind kind) => GetUnitText(kind);
        public static string GetName(TokenKind kind) => GetUnitText(kind);

        public string Format(string format) => Value.ToString(format) + " " + GetUnitText(Kind);
        public string Format(int decimals) => Format("F" + decimals);
        public string Format() => Format("G");
        public string ToText(int decimals) => Format(decimals);
        public string ToDisplayText(int decimals) => Format(decimals);
        public string ToValue() => Format();
        public override string ToString() => Format();

        /// <summary>The value and its unit text, read back by <see cref="Parse"/>.</summary>
        public string Serialize() => Format("R");
        public string ToText() => Serialize();
        public string ToValueString() => Serialize();

        public static Label2 Parse(string text)
        {
            string[] part = text.Split(' ');
            return new Label2(double.Parse(part[0]), (TokenKind)Array.IndexOf(Units, part[1]));
        }
    }
}

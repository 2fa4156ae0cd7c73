using System;

namespace App
{
    /// <summary>
    /// A current: an amount and its unit. Only the default unit is named in the code, so a value
    /// is read back as it was given.
    /// </summary>
    public struct CacheKey : IComparable<CacheKey>
    {
        public enum BindingMode
        {
            Default
        }

        public CacheKey(double value, BindingMode mode)
        {
            Value = value;
            Kind = mode;
        }

        public double Value { get; }

        public BindingMode Kind { get; }

        public void Apply(double value, BindingMode mode) => this = new CacheKey(value, mode);

        public double ValueIn(BindingMode mode) => Value;
        public double GetValue(BindingMode mode) => ValueIn(mode);
        public double Get(BindingMode mode) => ValueIn(mode);
        public double GetCount(BindingMode mode) => ValueIn(mode);
        public double Lookup(BindingMode mode) => ValueIn(mode);
        public double Read(BindingMode mode) => ValueIn(mode);

        public int CompareTo(CacheKey other) => Value.CompareTo(other.ValueIn(Kind));

        public static CacheKey Add(CacheKey a, CacheKey b) => new CacheKey(a.Value + b.ValueIn(a.Kind), a.Kind);
        public static CacheKey Subtract(CacheKey a, CacheKey b) => new CacheKey(a.Value - b.ValueIn(a.Kind), a.Kind);
        public static CacheKey Calculate(CacheKey a, CacheKey b) => Subtract(a, b);

        public static bool AreEqual(CacheKey a, CacheKey b) => a.CompareTo(b) == 0;
        public static bool NotEqual(CacheKey a, CacheKey b) => !AreEqual(a, b);
        public static bool LessThan(CacheKey a, CacheKey b) => a.CompareTo(b) < 0;
        public static bool GreaterOrEqual(CacheKey a, CacheKey b) => !LessThan(a, b);

        public static string GetName(BindingMode mode) => mode.ToString();

        public override string ToString() => Value + " " + GetName(Kind);
        public string Serialize() => Value.ToString("R") + " " + Kind;
        public string ToValueString() => Serialize();
        public string ToConfigString() => Serialize();

        public static CacheKey Parse(string text)
        {
            string[] part = text.Split(' ');
            return new CacheKey(double.Parse(part[0]), (BindingMode)Enum.Parse(typeof(BindingMode), part[1]));
        }
    }
}

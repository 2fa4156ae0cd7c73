using System;

namespace App
{
    /// <summary>
    /// A reading and its unit. No unit is named in the code, so no factors between units are
    /// known and a value is read back as it was given.
    /// </summary>
    public struct Frame : IComparable<Frame>
    {
        public enum FrameKind
        {
        }

        public enum Unit
        {
        }

        public Frame(double value, FrameKind kind)
        {
            Value = value;
            Kind = kind;
        }

        public double Value { get; }

        public FrameKind Kind { get; }

        public double GetValue(FrameKind kind) => Value;
        public double ValueIn(Unit unit) => Value;

        public int CompareTo(Frame other) => Value.CompareTo(other.Value);

        public static bool IsAtLeast(Frame a, Frame b) => a.CompareTo(b) >= 0;
        public static bool IsAtMost(Frame a, Frame b) => a.CompareTo(b) <= 0;

        public static string GetName(FrameKind kind) => kind.ToString();
        public string Format(int decimals) => Value.ToString("F" + decimals) + " " + GetName(Kind);
    }
}

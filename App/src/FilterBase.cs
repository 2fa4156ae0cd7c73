using System;

namespace App
{
    /// <summary>
    /// A filter over a ring buffer of the last samples; PushSample sets CurrentValue.
    /// </summary>
    public abstract class FilterBase
    {
        protected FilterBase(int size)
        {
            Buffer = new double[size];
        }

        protected double[] Buffer { get; }
        protected int WriteIndex { get; set; }
        protected int SampleCount { get; set; }
        protected double CurrentValue { get; set; }
        public bool IsEnabled { get; set; } = true;
        public double Value => CurrentValue;

        public abstract void PushSample(double sample);

        public void Clear()
        {
            Array.Clear(Buffer, 0, Buffer.Length);
            WriteIndex = 0;
            SampleCount = 0;
            CurrentValue = 0;
        }
    }
}

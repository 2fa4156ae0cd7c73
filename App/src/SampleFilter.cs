using System.Linq;

namespace App
{
    /// <summary>
    /// Mean of the last samples.
    /// </summary>
    public sealed class SampleFilter : FilterBase
    {
        public SampleFilter(int size) : base(size)
        {
        }

        public override void PushSample(double sample)
        {
            Buffer[WriteIndex] = sample;
            WriteIndex = (WriteIndex + 1) % Buffer.Length;
            if (SampleCount < Buffer.Length)
            {
                SampleCount++;
            }
            CurrentValue = Buffer.Take(SampleCount).Average();
        }
    }
}

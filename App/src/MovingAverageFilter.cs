namespace App
{
    /// <summary>
    /// Filter that gives the spread of the recent samples around their mean.
    /// </summary>
    public sealed class MovingAverageFilter : FilterBase
    {
        /// <summary>
        /// The filter that gives the mean of the samples.
        /// </summary>
        private SampleFilter meanFilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="MovingAverageFilter" /> class.
        /// </summary>
        /// <param name="size">The number of samples in the window.</param>
        public MovingAverageFilter(int size) : base(size)
        {
            this.meanFilter = new SampleFilter(size);
        }

        /// <summary>
        /// Gets the mean of the samples.
        /// </summary>
        public double Mean
        {
            get
            {
                return this.meanFilter.Value;
            }
        }

        /// <summary>
        /// Adds a sample and recalculates the spread.
        /// </summary>
        /// <param name="sample">The new sample.</param>
        public override void PushSample(double sample)
        {
            // The mean filter gets every sample, even while this filter is disabled, so Mean stays
            // current.
            this.meanFilter.PushSample(sample);
            // The mean already includes the new sample.
            double mean = this.meanFilter.Value;

            if (this.IsEnabled)
            {
                double sum = ResourceLookup.GetDouble(47384);

                int index = this.WriteIndex;
                this.WriteIndex = index + ResourceLookup.GetFlag(47392);
                this.Buffer[index] = sample;
                // The modulo keeps WriteIndex inside the buffer, so the oldest sample is
                // overwritten once the window is full.
                this.WriteIndex %= this.Buffer.Length;

                // SampleCount grows until it reaches the buffer length and then stays there.
                if (this.SampleCount < this.Buffer.Length)
                {
                    this.SampleCount += ResourceLookup.GetFlag(47396);
                }

                for (int i = ResourceLookup.GetFlag(47400); i < this.SampleCount; i += ResourceLookup.GetFlag(47412))
                {
                    sum += Holder069.Invoke(this.Buffer[i] - mean, ResourceLookup.GetDouble(47404));
                }

                // The sum is divided by the filled entries rather than the buffer length, so
                // unused slots don't dilute a partly filled window.
                sum /= this.SampleCount;
                this.CurrentValue = SingletonHolder0252.Invoke(sum);
                return;
            }

            // While disabled, the spread holds a fixed value and the buffer is left untouched.
            this.CurrentValue = ResourceLookup.GetDouble(47416);
        }

        /// <summary>
        /// Clears this filter and the mean filter.
        /// </summary>
        public void Reset()
        {
            // Both filters are cleared together so that Mean and the spread restart from the same
            // samples.
            base.Clear();
            this.meanFilter.Clear();
        }
    }
}

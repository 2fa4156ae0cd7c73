using System;

namespace App
{
    /// <summary>
    /// Offsets from today that TrialState2 adds when a check date is set; zero records the day of
    /// the check itself.
    /// </summary>
    public static class TrialGuard
    {
        public static readonly TimeSpan FirstInterval = TimeSpan.Zero;
        public static readonly TimeSpan SecondInterval = TimeSpan.Zero;
        public static readonly TimeSpan ThirdInterval = TimeSpan.Zero;
        public static readonly TimeSpan FourthInterval = TimeSpan.Zero;
        public static readonly TimeSpan FifthInterval = TimeSpan.Zero;
    }
}

namespace App
{
    /// <summary>
    /// Run credits of the metered licence. Runs are counted against the credits a credit key
    /// grants; no key is ever set, so no credit is granted and no check passes.
    /// </summary>
    public static class CounterSource
    {
        private static uint credits;

        private static uint used;

        public static bool IsAvailable => credits != 0;

        public static uint StandardCycles => credits;

        /// <summary>Runs counted so far.</summary>
        public static uint Current => used;

        /// <summary>Credits left.</summary>
        public static uint Count => credits > used ? credits - used : 0;

        public static void Increment(uint kind) => used++;

        /// <summary>Whether the credits left cover both amounts.</summary>
        public static bool Check(uint first, uint second) => IsAvailable && Count >= first + second;
    }
}

namespace App.Licensing {
    using System.Linq;
    internal sealed class TokenValidator {
        private int[] segmentOrder;
        private string[] segments;
        /// <summary>
        /// Appends the segments picked by segmentOrder onto a resolved starting string to form a
        /// key, then hashes the token's signature hash with that key and returns whether
        /// ResultComparer accepts it.
        /// </summary>
        internal bool IsValid(string token) {
            string key = "";
            try {
                key = StringResolver.Resolve(1548);
                int[] order = segmentOrder;
                for (int index = ConstantProvider.GetValue(196); index < order.Length; index += ConstantProvider.GetValue(200)) {
                    int segmentIndex = order[index];
                    key = StringJoiner.Join(key, segments[segmentIndex]);
                }
                SignatureData signature = new SignatureReader().Read(token);
                return ResultComparer.IsMatch(HashCalculator.Compute(signature.Hash, key));
            } catch {
                // Any exception from building the key, reading the token or hashing is swallowed,
                // and the result comes from ConstantProvider instead.
                return ConstantProvider.GetValue(204) != 0;
            }
        }
    }
}

/*
 * Builds a key from table text plus stored parts, decrypts data read from a file with it, and
 * reports the result as a boolean.
 */
namespace App.Instances
{
    internal sealed class IntegrityChecker
    {
        private int[] keyOrder;

        private string[] keyParts;

        internal bool Verify(string fileName)
        {
            string key = string.Empty;
            try
            {
                key = StringTable.GetString(103);
                int[] order = this.keyOrder;
                // The start and step come from embedded data, and the parts are appended in
                // keyOrder's sequence.
                for (int i = EmbeddedReader.ReadInt32(20); i < order.Length; i += EmbeddedReader.ReadInt32(24))
                {
                    int index = order[i];
                    key = string.Concat(key, this.keyParts[index]);
                }
                ProgInfo info = new ProgInfoReader().Read(fileName);
                return ValueConverter.ToBoolean(CryptFn.Decrypt(info.Data, key));
            }
            catch
            {
                // Any failure returns an embedded value instead of false.
                return EmbeddedReader.ReadInt32(28) != 0;
            }
        }
    }
}

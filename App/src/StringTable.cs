namespace App
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Reads the strings of the hidden table named after this class. The build ships no such
    /// table, so the first read stops at the decoder.
    /// </summary>
    internal sealed class StringTable
    {
        internal static readonly byte[] stringData;

        static StringTable()
        {
            if (stringData == null)
            {
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(StringTable).Name);
                stringData = ResourceDecoder.Decode(97L, stream);
            }
        }

        internal static string GetString(uint index) => GetString((int)index);

        internal static string GetString(int index)
        {
            int length = 0;
            // This uses the same 1-, 2- or 4-byte length prefix as EmbeddedReader.CopyBytes.
            if ((stringData[index] & 0x80) == 0)
            {
                length = stringData[index];
                index++;
            }
            else if ((stringData[index] & 0x40) == 0)
            {
                length = (stringData[index] & ~0x80) << 8;
                length |= stringData[index + 1];
                index += 2;
            }
            else
            {
                length = (stringData[index] & ~0xC0) << 24;
                length |= stringData[index + 1] << 16;
                length |= stringData[index + 2] << 8;
                length |= stringData[index + 3];
                index += 4;
            }
            // A zero length yields an empty string without decoding.
            if (length < 1)
            {
                return string.Empty;
            }
            // The length counts UTF-16 bytes, not characters. A length of 10 gives 5 characters.
            string text = Encoding.Unicode.GetString(stringData, index, length);
            // Interning makes repeated lookups of the same index share one string instance.
            return string.Intern(text);
        }
    }
}

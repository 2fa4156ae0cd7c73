/*
 * Decodes an embedded resource into one byte block on first use and reads typed values from it by
 * byte offset. Numbers are read at fixed width, while CopyBytes first reads a length prefix and
 * then copies that many bytes.
 */
namespace App.Instances
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;

    internal sealed class EmbeddedReader
    {
        internal static readonly byte[] embeddedData;

        /// <summary>
        /// Runs once before first use of the class, so every read sees the decoded block.
        /// </summary>
        static EmbeddedReader()
        {
            if (embeddedData == null)
            {
                string name = "QTI2MkVuY3J5cHRDb25maWcl";
                byte[] bytes = Convert.FromBase64String(name);
                name = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
                embeddedData = ResourceDecoder.Decode(97L, stream);
            }
        }

        /// <summary>
        /// Reads four bytes at a byte offset, not an element index, in the machine's byte order.
        /// </summary>
        internal static int ReadInt32(int index)
        {
            return BitConverter.ToInt32(embeddedData, index);
        }

        internal static long ReadInt64(int index)
        {
            return BitConverter.ToInt64(embeddedData, index);
        }

        internal static float ReadSingle(int index)
        {
            return BitConverter.ToSingle(embeddedData, index);
        }

        internal static double ReadDouble(int index)
        {
            return BitConverter.ToDouble(embeddedData, index);
        }

        internal static void CopyBytes(Array destination, int index)
        {
            int length = 0;
            // The top bits of the first byte choose the prefix form: high bit clear is a one-byte
            // length up to 127, bits 10 give a 14-bit length over two bytes, and bits 11 give a
            // 30-bit length over four bytes.
            if ((embeddedData[index] & 0x80) == 0)
            {
                length = embeddedData[index];
                index++;
            }
            else if ((embeddedData[index] & 0x40) == 0)
            {
                // Example: bytes 0x81 0x02 give (1 << 8) | 2 = 258, with the data starting two
                // bytes later.
                length = (embeddedData[index] & ~0x80) << 8;
                length |= embeddedData[index + 1];
                index += 2;
            }
            else
            {
                length = (embeddedData[index] & ~0xC0) << 24;
                length |= embeddedData[index + 1] << 16;
                length |= embeddedData[index + 2] << 8;
                length |= embeddedData[index + 3];
                index += 4;
            }
            if (length < 1)
            {
                return;
            }
            Buffer.BlockCopy(embeddedData, index, destination, 0, length);
        }
    }
}

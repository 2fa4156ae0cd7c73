/*
 * Holds a decoded byte blob from an embedded manifest resource and reads typed values from it at
 * given byte offsets. The static constructor fills data once, before first use. Numeric reads use
 * BitConverter, so they follow the machine's byte order. ReadBlockInto reads a length-prefixed run
 * of bytes from the blob and copies it into an array.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace TestPlanRunner
{
	internal sealed class ResourceBlobReader
	{
		static ResourceBlobReader()
		{
			if (ResourceBlobReader.data != null)
			{
				return;
			}
			string @string = "QTI2MkNvbnZlcnRBbGwl";
			byte[] bytes = Convert.FromBase64String(@string);
			@string = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
			Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(@string);
			ResourceBlobReader.data = ResourceDecoder.Decode(97L, manifestResourceStream);
		}

		internal static int ReadInt32(int offset)
		{
			return BitConverter.ToInt32(ResourceBlobReader.data, offset);
		}

		internal static long ReadInt64(int offset)
		{
			return BitConverter.ToInt64(ResourceBlobReader.data, offset);
		}

		internal static float ReadSingle(int offset)
		{
			return BitConverter.ToSingle(ResourceBlobReader.data, offset);
		}

		internal static double ReadDouble(int offset)
		{
			return BitConverter.ToDouble(ResourceBlobReader.data, offset);
		}

		internal static void ReadBlockInto(Array target, int offset)
		{
			int length = 0;
			// The top two bits of the first byte choose the prefix size. When bit 7 is clear, one
			// byte holds a length from 0 to 127. When the bits are 10, the length takes 14 bits
			// over two bytes: for example, 0x81 0x02 gives 0x0102 = 258. When the bits are 11, the
			// length takes 30 bits over four bytes: for example, 0xC0 0x00 0x01 0x00 gives 256.
			if ((ResourceBlobReader.data[offset] & 128) == 0)
			{
				length = ResourceBlobReader.data[offset];
				offset++;
			}
			else if ((ResourceBlobReader.data[offset] & 64) == 0)
			{
				length = ((ResourceBlobReader.data[offset] & -129) << 8);
				length |= (int)ResourceBlobReader.data[offset + 1];
				offset += 2;
			}
			else
			{
				length = ((ResourceBlobReader.data[offset] & -193) << 24);
				length |= (int)ResourceBlobReader.data[offset + 1] << 16;
				length |= (int)ResourceBlobReader.data[offset + 2] << 8;
				length |= (int)ResourceBlobReader.data[offset + 3];
				offset += 4;
			}
			if (length < 1)
			{
				return;
			}
			// The length counts bytes, not elements. The copy starts at target index 0 and places
			// the bytes straight after the prefix.
			Buffer.BlockCopy(ResourceBlobReader.data, offset, target, 0, length);
		}

		internal static readonly byte[] data;

		internal readonly int baseOffset;
	}
}

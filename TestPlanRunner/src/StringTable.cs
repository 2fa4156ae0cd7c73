/*
 * Serves strings from a decoded byte table that is embedded as a manifest resource. Each string is
 * found by the byte offset of its length prefix. The prefix layout is the same one
 * ResourceBlobReader.ReadBlockInto uses: one, two or four bytes, chosen by the top bits of the
 * first byte.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace TestPlanRunner
{
	internal sealed class StringTable
	{
		static StringTable()
		{
			if (StringTable.data != null)
			{
				return;
			}
			string @string = "QTI2MkNvbnZlcnRBbGwk";
			byte[] bytes = Convert.FromBase64String(@string);
			@string = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
			Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(@string);
			StringTable.data = ResourceDecoder.Decode(97L, manifestResourceStream);
		}

		internal static string ReadString(int offset)
		{
			int length = 0;
			if ((StringTable.data[offset] & 128) == 0)
			{
				length = (int)StringTable.data[offset];
				offset++;
			}
			else if ((StringTable.data[offset] & 64) == 0)
			{
				length = ((StringTable.data[offset] & -129) << 8);
				length |= (int)StringTable.data[offset + 1];
				offset += 2;
			}
			else
			{
				length = ((StringTable.data[offset] & -193) << 24);
				length |= (int)StringTable.data[offset + 1] << 16;
				length |= (int)StringTable.data[offset + 2] << 8;
				length |= (int)StringTable.data[offset + 3];
				offset += 4;
			}
			if (length < 1)
			{
				return string.Empty;
			}
			// The length is in bytes of UTF-16 little-endian text, so a prefix of 6 yields three
			// characters. Interning makes repeated reads at one offset return the same string
			// instance.
			string @string = Encoding.Unicode.GetString(StringTable.data, offset, length);
			return string.Intern(@string);
		}

		internal static readonly byte[] data;
	}
}

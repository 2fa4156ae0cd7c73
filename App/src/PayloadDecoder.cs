/*
 * Turns a stream into a byte array by reading a small header, then optionally DES-decrypting and
 * Deflate-decompressing the rest. DecodePayload does the work, and both stages write into the two
 * static MemoryStreams that every call shares. DecodeLocked calls DecodePayload between
 * MonitorLocker.Invoke and InstanceHolder0552.Invoke on syncRoot. DecodeSafely calls DecodePayload
 * directly if a HostProtectionException is thrown. GetPublicKeyToken supplies the IV when the
 * header's IV is all zero.
 */
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace App
{
	internal sealed class PayloadDecoder
	{
		private static readonly object syncRoot;

		/// <summary>
		/// int.MaxValue is the marker for no fixed size, in which case the decrypt buffer is sized
		/// from the input length.
		/// </summary>
		private static readonly int inputCapacity;

		/// <summary>
		/// int.MinValue is the marker for no fixed size, in which case the inflate buffer is sized
		/// at twice the source length.
		/// </summary>
		private static readonly int outputCapacity;

		/// <summary>
		/// Reused by every call and rewound to 0 before each use, so concurrent decodes outside
		/// DecodeLocked would write into the same buffer.
		/// </summary>
		private static readonly MemoryStream decryptBuffer;

		private static readonly MemoryStream inflateBuffer;

		static PayloadDecoder()
		{
			inputCapacity = int.MaxValue;
			outputCapacity = int.MinValue;
			decryptBuffer = SingletonHolder0662.Invoke(0);
			inflateBuffer = SingletonHolder0662.Invoke(0);
			syncRoot = LockFactory.Invoke();
		}

		/// <summary>
		/// Keeps the text before the index returned for ','; with a negative index the whole text
		/// comes back, e.g. "Foo, Culture=neutral" gives "Foo".
		/// </summary>
		private static string GetSimpleName(Assembly assembly)
		{
			string text = AssemblyNameReader.Call(assembly);
			int num = SingletonHolder1182.Call(text, ',');
			if (num >= 0)
			{
				text = StringSlicer.Call(text, 0, num);
			}
			return text;
		}

		/// <summary>
		/// Tries both casings of the key; 15 is the length of "PublicKeyToken=", so num then points
		/// at the value. A value starting with 'n' or 'N' yields null; otherwise 16 hex characters
		/// are parsed as a long and turned into bytes. Any exception, such as a short or non-hex
		/// value, is swallowed and null is returned.
		/// </summary>
		private static byte[] GetPublicKeyToken(Assembly assembly)
		{
			try
			{
				string text = AssemblyNameReader.Call(assembly);
				int num = SingletonHolder046.Call(text, "PublicKeyToken=");
				if (num < 0)
				{
					num = SingletonHolder046.Call(text, "publickeytoken=");
				}
				if (num >= 0)
				{
					num += 15;
					if (SingletonHolder0802.Call(text, num) != 'n' && SingletonHolder0802.Call(text, num) != 'N')
					{
						string s = StringSlicer.Call(text, num, 16);
						long num2 = Holder062.Invoke(s, NumberStyles.HexNumber);
						byte[] array = SingletonHolder0092.Invoke(num2);
						InstanceHolder036.Invoke(array);
						return array;
					}
				}
			}
			catch
			{
			}
			return null;
		}

		internal static byte[] DecodeLocked(Stream stream)
		{
			byte[] array;
			object obj;
			// The release call sits in finally so syncRoot is let go even when DecodePayload
			// throws.
			MonitorLocker.Invoke(obj = PayloadDecoder.syncRoot);
			try
			{
				array = PayloadDecoder.DecodePayload(97L, stream);
			}
			finally
			{
				InstanceHolder0552.Invoke(obj);
			}
			return array;
		}

		internal static byte[] DecodeSafely(long token, Stream stream)
		{
			try
			{
				return PayloadDecoder.DecodeLocked(stream);
			}
			catch (HostProtectionException)
			{
				// This fallback runs without syncRoot, so it is not serialized against other
				// callers using the shared buffers.
				return PayloadDecoder.DecodePayload(97L, stream);
			}
		}

		internal static byte[] DecodePayload(long token, Stream input)
		{
			Stream stream = input;
			MemoryStream memoryStream = null;
			// Three header values are read and discarded before the flag value, so the stream must
			// be positioned at the start of the header.
			for (int i = 1; i < 4; i++)
			{
				int skipped = ByteStreamReader.Call(input);
			}
			ushort flags = (ushort)ByteStreamReader.Call(input);
			// Flags are stored complemented: a read value of 0xF5 becomes 0xFF0A, which has bits 2
			// (decrypt) and 8 (inflate) set, so both stages run.
			flags = (ushort)~flags;
			if ((flags & 2) != 0)
			{
				DESCryptoServiceProvider descryptoServiceProvider = DesProviderFactory.Invoke();
				// Key and IV are read from the stream as 8 bytes each, right after the flag value.
				byte[] key = new byte[8];
				SingletonHolder007.Call(input, key, 0, 8);
				InstanceHolder0952.Call(descryptoServiceProvider, key);
				byte[] iv = new byte[8];
				SingletonHolder007.Call(input, iv, 0, 8);
				bool flag = true;
				foreach (byte b in iv)
				{
					if (b > 0)
					{
						flag = false;
						break;
					}
				}
				// An IV of all zero bytes is replaced by the entry assembly's public key token.
				if (flag)
				{
					iv = PayloadDecoder.GetPublicKeyToken(EntryAssemblyProvider.Invoke());
				}
				InstanceHolder0522.Call(descryptoServiceProvider, iv);
				if (PayloadDecoder.decryptBuffer == null)
				{
					if (PayloadDecoder.inputCapacity == int.MaxValue)
					{
						SingletonHolder089.Call(PayloadDecoder.decryptBuffer, (int)StreamLengthReader.Call(input));
					}
					else
					{
						SingletonHolder089.Call(PayloadDecoder.decryptBuffer, PayloadDecoder.inputCapacity);
					}
				}
				StreamSeeker.Call(PayloadDecoder.decryptBuffer, 0L);
				ICryptoTransform icryptoTransform = DecryptorFactory.Call(descryptoServiceProvider);
				int inputBlockSize = StaticHolder44.Call(icryptoTransform);
				int outputBlockSize = OutputBlockSizer.Call(icryptoTransform);
				byte[] outputBlock = new byte[OutputBlockSizer.Call(icryptoTransform)];
				byte[] inputBlock = new byte[StaticHolder44.Call(icryptoTransform)];
				int written;
				int position;
				// Full blocks are transformed while more than one block remains, so the last bytes
				// always go through the final-block call where padding is handled. E.g. position
				// 20, length 44, block 8: the loop handles 20 and 28, and bytes 36 to 43 form the
				// final block.
				for (position = (int)InstanceHolder1332.Call(input); position + inputBlockSize < StreamLengthReader.Call(input); position += inputBlockSize)
				{
					int read = SingletonHolder007.Call(input, inputBlock, 0, inputBlockSize);
					written = SingletonHolder0122.Call(icryptoTransform, inputBlock, 0, inputBlockSize, outputBlock, 0);
					SingletonHolder048.Call(PayloadDecoder.decryptBuffer, outputBlock, 0, written);
				}
				int lastRead = SingletonHolder007.Call(input, inputBlock, 0, (int)(StreamLengthReader.Call(input) - (long)position));
				byte[] finalBlock = FinalBlockTransformer.Call(icryptoTransform, inputBlock, 0, (int)(StreamLengthReader.Call(input) - (long)position));
				SingletonHolder048.Call(PayloadDecoder.decryptBuffer, finalBlock, 0, finalBlock.Length);
				// The inflate stage reads the decrypted bytes from the start of the shared buffer
				// rather than from input.
				stream = PayloadDecoder.decryptBuffer;
				StreamSeeker.Call(stream, 0L);
				memoryStream = PayloadDecoder.decryptBuffer;
			}
			long rawLength;
			if ((flags & 8) != 0)
			{
				if (PayloadDecoder.inflateBuffer == null)
				{
					if (PayloadDecoder.outputCapacity == int.MinValue)
					{
						SingletonHolder089.Call(PayloadDecoder.inflateBuffer, (int)StreamLengthReader.Call(stream) * 2);
					}
					else
					{
						SingletonHolder089.Call(PayloadDecoder.inflateBuffer, PayloadDecoder.outputCapacity);
					}
				}
				StreamSeeker.Call(PayloadDecoder.inflateBuffer, 0L);
				DeflateStream deflateStream = SingletonHolder0112.Invoke(stream, CompressionMode.Decompress);
				int chunkSize = 1000;
				byte[] chunk = new byte[chunkSize];
				int count;
				// Reading stops after the first read shorter than chunkSize (1000), including a
				// zero-length read at the end of the data.
				do
				{
					count = SingletonHolder007.Call(deflateStream, chunk, 0, chunkSize);
					if (count > 0)
					{
						SingletonHolder048.Call(PayloadDecoder.inflateBuffer, chunk, 0, count);
					}
				}
				while (count >= chunkSize);
				memoryStream = PayloadDecoder.inflateBuffer;
			}
			// memoryStream is set when either stage ran, and it holds the inflated data if both
			// did.
			if (memoryStream != null)
			{
				return SingletonHolder1442.Call(memoryStream);
			}
			// With neither flag set, the bytes from the current position to the end of input are
			// returned unchanged.
			rawLength = StreamLengthReader.Call(input) - InstanceHolder1332.Call(input);
			byte[] raw = new byte[rawLength];
			SingletonHolder007.Call(input, raw, 0, raw.Length);
			return raw;
		}
	}
}

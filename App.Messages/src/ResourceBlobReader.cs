namespace App.Messages {
    using System;
    using System.Text;
    using System.IO;
    using System.Reflection;

    
    internal sealed class ResourceBlobReader {
        
        // Decompressed data of the embedded resource.
        internal static readonly byte[] Blob;
        
        internal readonly int ResourceOffset;
        
        // Static Constructor
        static ResourceBlobReader() {
            if (Blob == null) {
                String key = "QTI2MkltcG9ydFNMdjIl";
                byte[] bytes = Convert.FromBase64String(key);
                key = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                // The resource name is stored as Base64 of its UTF-8 text, so it is decoded before
                // the lookup.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(key);
                Blob = ResourceDecoder.Decode((long)97, stream);
            }
        }
        
        // Public Constructor
        public ResourceBlobReader() {
        }
        
        // Read a 4-byte int from the blob.
        internal static int ReadInt32(int index) {
            // BitConverter uses the machine's byte order, and index plus the value's size must
            // stay within the blob.
            return BitConverter.ToInt32(Blob, index);
        }
        
        // Read an 8-byte integer from the blob.
        internal static long ReadInt64(int index) {
            return BitConverter.ToInt64(Blob, index);
        }
        
        // Read a 4-byte floating-point from the blob.
        internal static float ReadSingle(int index) {
            return BitConverter.ToSingle(Blob, index);
        }
        
        // Read an 8-byte floating-point from the blob.
        internal static double ReadDouble(int index) {
            return BitConverter.ToDouble(Blob, index);
        }
        
        // Read a 1 to 4-byte variable length prefix from the blob and copy that many bytes into the array.
        internal static void CopyLengthPrefixedBlock(Array array, int index) {
            int num = 0;
            // The top bits of the first byte set the prefix size: 0xxxxxxx is 0–127 in one byte,
            // 10xxxxxx plus one byte gives 14 bits (0x81 0x2C is 300), and 11xxxxxx plus three
            // bytes gives 30 bits, big-endian.
            if (((Blob[index] & 0x80) == 0)) {
                num = Blob[index];
                index = (index + 1);
            }
            else if (((Blob[index] & 0x40) == 0)) {
                num = ((Blob[index] & ~(0x80)) 
                            << 8);
                num = (num | Blob[(index + 1)]);
                index = (index + 2);
            }
            else {
                num = ((Blob[index] & ~(0xC0)) 
                            << 24);
                num = (num | (Blob[(index + 1)] 
                            << 16));
                num = (num | (Blob[(index + 2)] 
                            << 8));
                num = (num | Blob[(index + 3)]);
                index = (index + 4);
            }
            // A zero length copies nothing and leaves the array unchanged.
            if ((num < 1)) {
                return;
            }
            // Buffer.BlockCopy counts bytes, not elements, so the array must hold at least num
            // bytes.
            Buffer.BlockCopy(((Array)(Blob)), index, array, 0, num);
        }
    }
}

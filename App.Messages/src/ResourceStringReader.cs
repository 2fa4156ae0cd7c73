/*
 * Loads an embedded resource once, in the static constructor, and unpacks it with
 * ResourceDecoder.Decode into Blob; ReadInternedString then reads length-prefixed UTF-16 strings
 * at given offsets in it.
 */
namespace App.Messages {
    using System;
    using System.Text;
    using System.IO;
    using System.Reflection;

    
    internal sealed class ResourceStringReader {
        
        // Decompressed data of the embedded resource.
        internal static readonly byte[] Blob;
        
        // Static Constructor
        static ResourceStringReader() {
            if (Blob == null) {
                String key = "QTI2MkltcG9ydFNMdjIk";
                byte[] bytes = Convert.FromBase64String(key);
                // The resource name is kept Base64-encoded and turned back into a UTF-8 name here
                // before the lookup.
                key = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(key);
                Blob = ResourceDecoder.Decode((long)97, stream);
            }
        }
        
        // Public Constructor
        public ResourceStringReader() {
        }
        
        // Read a unicode string with a 1 to 4-byte variable length prefix from the blob.
        internal static string ReadInternedString(int index) {
            int num = 0;
            // A clear top bit means a one-byte length of 0 to 127.
            if (((Blob[index] & 0x80) == 0)) {
                num = Blob[index];
                index = (index + 1);
            }
            else if (((Blob[index] & 0x40) == 0)) {
                // Top bits 10 give a 14-bit length: bytes 0x81 0x2C give (0x01 << 8) | 0x2C = 300,
                // and index moves past both bytes.
                num = ((Blob[index] & ~(0x80)) 
                            << 8);
                num = (num | Blob[(index + 1)]);
                index = (index + 2);
            }
            else {
                // Top bits 11 give a 30-bit big-endian length spread over four bytes.
                num = ((Blob[index] & ~(0xC0)) 
                            << 24);
                num = (num | (Blob[(index + 1)] 
                            << 16));
                num = (num | (Blob[(index + 2)] 
                            << 8));
                num = (num | Blob[(index + 3)]);
                index = (index + 4);
            }
            if ((num < 1)) {
                return string.Empty;
            }
            // The length counts bytes, not characters: 300 bytes of UTF-16 become 150 characters.
            String obj = Encoding.Unicode.GetString(Blob, index, num);
            // Interning returns one shared instance for equal text across repeated reads.
            return String.Intern(obj);
        }
    }
}

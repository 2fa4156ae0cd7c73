// Stand-in for the vendor's XML crypt file writer, program-info reader, crypt functions and value converter
// that App.Instances calls (not part of this source). Files are AES-encrypted and stored as Base64 of IV + cipher text;
// XmlCryptFile keys with the machine name, CryptFn with the key it is given (SHA-256 of its text).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

public enum XmlCryptMode
{
}

public interface IXmlCryptFile
{
    void Encrypt();
}

public class XmlCryptFile : IXmlCryptFile
{
    private readonly string fileName;

    public XmlCryptFile(string fileName, XmlCryptMode mode)
    {
        this.fileName = fileName;
    }

    public void Encrypt()
    {
        using (Aes aes = CryptFn.CreateAes(Environment.MachineName))
        {
            byte[] plain = File.ReadAllBytes(fileName);
            byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
            File.WriteAllText(fileName, Convert.ToBase64String(aes.IV.Concat(cipher).ToArray()));
        }
    }
}

public class ProgInfo
{
    public string Data;
}

public class ProgInfoReader
{
    public ProgInfo Read(string fileName)
    {
        return new ProgInfo { Data = File.ReadAllText(fileName).Trim() };
    }
}

public static class CryptFn
{
    internal static Aes CreateAes(string key)
    {
        Aes aes = Aes.Create();
        aes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
        return aes;
    }

    public static string Decrypt(string data, string key)
    {
        byte[] bytes = Convert.FromBase64String(data);
        using (Aes aes = CreateAes(key))
        {
            aes.IV = bytes.Take(16).ToArray();
            return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, 16, bytes.Length - 16));
        }
    }
}

public static class ValueConverter
{
    public static bool ToBoolean(string value)
    {
        return Convert.ToBoolean(value);
    }
}

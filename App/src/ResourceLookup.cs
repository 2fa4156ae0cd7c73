namespace App
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Reads the numbers of the hidden table named after this class. The build ships no such
    /// table, so the first read stops at the decoder.
    /// </summary>
    internal sealed class ResourceLookup
    {
        internal static readonly byte[] embeddedData;

        static ResourceLookup()
        {
            if (embeddedData == null)
            {
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(ResourceLookup).Name);
                embeddedData = ResourceDecoder.Decode(97L, stream);
            }
        }

        internal static int GetFlag(long index)
        {
            return BitConverter.ToInt32(embeddedData, (int)index);
        }

        internal static double GetDouble(long index)
        {
            return BitConverter.ToDouble(embeddedData, (int)index);
        }

        internal static double GetValue(long index) => GetDouble(index);
        internal static double GetNumber(long index) => GetDouble(index);
        internal static double GetReal(long index) => GetDouble(index);
        internal static double GetAmount(long index) => GetDouble(index);
        internal static double GetText(long index) => GetDouble(index);
        internal static double GetName(long index) => GetDouble(index);

        internal static float GetSingle(long index)
        {
            return BitConverter.ToSingle(embeddedData, (int)index);
        }

        internal static float GetFloat(long index) => GetSingle(index);
    }
}

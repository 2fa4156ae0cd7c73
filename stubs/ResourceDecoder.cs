// Stand-in for the obfuscating tool's resource decoder (PayloadDecoder in App). Neither that decoder
// nor the hidden tables it decoded are part of this source, so this decodes nothing and says so.
using System;
using System.IO;

public static class ResourceDecoder
{
    public static byte[] Decode(long key, Stream stream)
    {
        throw new NotSupportedException("Hidden table not shipped: the resource decoder and its tables are not part of this source.");
    }
}

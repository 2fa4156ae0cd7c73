// Stand-in for the vendor's HLOptLib library (namespace HLOptLib), not part of this source.
namespace HLOptLib
{
    public static class HLOptLib_cl { }
}

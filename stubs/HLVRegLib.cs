// Stand-in for the vendor's HLVRegLib library (namespace HLVRegLib), not part of this source.
namespace HLVRegLib
{
    public static class HLVRegLib_cl { }
}

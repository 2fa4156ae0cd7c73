// Stand-in for the vendor's application program common class library (namespace HAppPgCCL), not part of this source.
namespace HAppPgCCL
{
    public static class HAppPgCCL_cl { }
}

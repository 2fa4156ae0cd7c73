// Stand-in for the vendor's comparison check functions (namespace HCmpChkF), not part of this source.
namespace HCmpChkF
{
    public static class HCmpChkF_cl { }
}

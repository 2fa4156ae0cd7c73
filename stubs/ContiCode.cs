// Stand-in for the vendor's Conti code library (namespace ContiCode), not part of this source.
namespace ContiCode
{
    public static class ContiCode_cl { }
}

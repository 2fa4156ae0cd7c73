// Stand-in for the vendor's general functions library (namespace HClsGenFn), not part of this source.
namespace HClsGenFn
{
    public static class HClsGenFn_cl { }
}

// Stand-in for the vendor's I/O control functions (namespace HIOCtrlFn), not part of this source.
namespace HIOCtrlFn
{
    public static class HIOCtrlFn_cl { }
}

// Stand-in for the vendor's test control library (namespace HTestCtrl), not part of this source.
namespace HTestCtrl
{
    public static class HTestCtrl_cl { }
}

// Stand-in for the vendor's test card control library (namespace HTestCrdCtrl), not part of this source.
namespace HTestCrdCtrl
{
    public static class HTestCrdCtrl_cl { }
}

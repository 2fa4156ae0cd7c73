// Stand-in for the vendor's graphic display control library (namespace HGDspCtrl), not part of this source.
namespace HGDspCtrl
{
    public static class HGDspCtrl_cl { }
}

// Stand-in for the vendor's task control library (namespace HTskCtrl), not part of this source.
namespace HTskCtrl
{
    public static class HTskCtrl_cl { }
}

// Stand-in for the vendor's function/soft-key library (namespace HFnSpKeys), not part of this source.
namespace HFnSpKeys
{
    public static class HFnSpKeys_cl { }
}

// Stand-in for the vendor's HFDevAK device library (namespace HFDevAK), not part of this source.
namespace HFDevAK
{
    public static class HFDevAK_cl { }
}

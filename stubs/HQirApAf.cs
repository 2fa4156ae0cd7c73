// Stand-in for the vendor's HQirApAf library (namespace HQirApAf), not part of this source.
namespace HQirApAf
{
    public static class HQirApAf_cl { }
}

// Stand-in for the vendor's state alignment library (namespace HStateAlgn), not part of this source.
namespace HStateAlgn
{
    public static class HStateAlgn_cl { }
}

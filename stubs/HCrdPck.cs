// Stand-in for the vendor's card pack library (namespace HCrdPck), not part of this source.
namespace HCrdPck
{
    public static class HCrdPck_cl { }
}

// Stand-in for the vendor's parts card pack library (namespace HPartsCrdPck), not part of this source.
namespace HPartsCrdPck
{
    public static class HPartsCrdPck_cl { }
}

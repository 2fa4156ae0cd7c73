// Stand-in for the vendor's options API (namespace HOptAPI), not part of this source.
namespace HOptAPI
{
    public static class HOptAPI_cl { }
}

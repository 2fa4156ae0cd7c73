// Stand-in for the vendor's UI library (namespace HThunderUI), not part of this source.
namespace HThunderUI
{
    public static class HThunderUI_cl { }
}

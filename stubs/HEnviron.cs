// Stand-in for the vendor's environment library (namespace HEnviron), not part of this source.
namespace HEnviron
{
    public static class HEn { }
}

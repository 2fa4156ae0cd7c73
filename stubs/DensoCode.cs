// Stand-in for the vendor's Denso code library (namespace DensoCode), not part of this source.
namespace DensoCode
{
    public static class DensoCode_cl { }
}

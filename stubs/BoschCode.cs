// Stand-in for the vendor's Bosch code library (product parameters) (namespace BoschCode), not part of this source.
namespace BoschCode
{
    public static class ProdPara_Cl { }
}

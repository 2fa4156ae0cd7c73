// Stand-in for the vendor's injector code library (namespace HInjCode), not part of this source.
namespace HInjCode
{
    public static class HInjCode_cl { }
}

// Stand-in for the vendor's diagnostics library (namespace HDiagnostics), not part of this source.
namespace HDiagnostics
{
    public static class HDiagnostics_cl { }
}

// Stand-in for the vendor's project data reader/writer (namespace HPrjDatRw), not part of this source.
namespace HPrjDatRw
{
    public static class HPrjDatRw_cl { }
}

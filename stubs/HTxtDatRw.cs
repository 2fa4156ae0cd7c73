// Stand-in for the vendor's text data file reader/writer (namespace HTxtDatRw), not part of this source.
namespace HTxtDatRw
{
    public static class HTxtDatRw_cl { }
}

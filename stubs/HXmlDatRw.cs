// Stand-in for the vendor's XML data file reader/writer (namespace HXmlDatRw), not part of this source.
namespace HXmlDatRw
{
    public static class HXmlDatRw_cl { }
}

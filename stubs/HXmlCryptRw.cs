// Stand-in for the vendor's encrypted XML file reader/writer (namespace HXmlCryptRw), not part of this source.
namespace HXmlCryptRw
{
    public static class HXmlCryptRw_cl { }
}

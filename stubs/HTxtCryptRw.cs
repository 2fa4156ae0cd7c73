// Stand-in for the vendor's encrypted text file reader/writer (namespace HTxtCryptRw), not part of this source.
namespace HTxtCryptRw
{
    public static class HTxtCryptRw_cl { }
}

// Stand-in for the vendor's HSIdata library (namespace HSIdata), not part of this source.
namespace HSIdata
{
    public static class HSIdata_cl { }
}

// Stand-in for the vendor's program information library (namespace HProgInfo), not part of this source.
namespace HProgInfo
{
    public static class HProgInfo_cl { }
}

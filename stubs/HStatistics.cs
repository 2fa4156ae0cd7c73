// Stand-in for the vendor's statistics library (namespace HStatistics), not part of this source.
namespace HStatistics
{
    public static class HStatistics_cl { }
}

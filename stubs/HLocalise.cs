// Stand-in for the vendor's localisation library (namespace HLocalise), not part of this source.
namespace HLocalise
{
    public static class HLocalise_cl { }
}

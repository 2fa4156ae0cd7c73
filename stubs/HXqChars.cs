// Stand-in for the vendor's HXqChars library (namespace HXqChars), not part of this source.
namespace HXqChars
{
    public static class HXqChars_cl { }
}

// Stand-in for the vendor's device I/O library (namespace HDevIoLib), not part of this source.
namespace HDevIoLib
{
    public static class HDevIoLib_cl { }
}

// Stand-in for the vendor's QR code crypt library (namespace HQrCrypt), not part of this source.
namespace HQrCrypt
{
    public static class HQrCrypt_cl { }
}

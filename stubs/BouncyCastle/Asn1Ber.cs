// Stands in for the namespace Org.BouncyCastle.Asn1.Ber of BouncyCastle, which Portable.BouncyCastle 1.9.0
// does not have; src/Org only imports it and uses no type from it.
namespace Org.BouncyCastle.Asn1.Ber
{
}

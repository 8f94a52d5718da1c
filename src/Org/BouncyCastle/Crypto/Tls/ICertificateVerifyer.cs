/*
 * Decides whether a certificate chain is acceptable for a target URI.
 */
using System;

namespace Org.BouncyCastle.Crypto.Tls
{
    public interface ICertificateVerifyer
    {
        bool IsValid(Uri targetUri, Asn1.X509.X509CertificateStructure[] certs);
    }
}

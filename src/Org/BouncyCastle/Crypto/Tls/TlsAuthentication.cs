using System.IO;

namespace Org.BouncyCastle.Crypto.Tls
{
    /// <summary>Base interface for a client to authenticate the server. </summary>
    public interface TlsAuthentication
    {
        /// <param name="serverCertificate">The server's certificate structure</param>
        /// <exception cref="IOException"/>
        void NotifyServerCertificate(Certificate serverCertificate);

        /// <param name="context">the context associated with the current TLS connection.</param>
        /// <param name="certificateRequest">details of the certificate request, including the
        /// acceptable types of credentials. See <see cref="CertificateRequest"/> for
        /// details.</param>
        /// <returns>
		/// a <see cref="TlsCredentials"/>, or null to send a Certificate message containing no
		/// credentials.
		/// </returns>
		/// <exception cref="IOException"/>
        TlsCredentials GetClientCredentials(TlsContext context, CertificateRequest certificateRequest);
    }
}

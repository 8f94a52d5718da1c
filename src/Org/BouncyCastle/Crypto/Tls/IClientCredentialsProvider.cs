/*
 * Supplies TLS client credentials for a context and certificate request.
 */
namespace Org.BouncyCastle.Crypto.Tls
{
	public interface IClientCredentialsProvider
	{
		TlsCredentials GetClientCredentials(TlsContext context, CertificateRequest certificateRequest);
	}
}

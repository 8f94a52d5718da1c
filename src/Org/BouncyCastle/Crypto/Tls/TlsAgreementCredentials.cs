namespace Org.BouncyCastle.Crypto.Tls
{
    /// <summary>
    /// Base interface for credentials that can be used by the agreement processing in tls (i.e. to
    /// calculate the pre_master_secret).
    /// </summary>
    /// <remarks>
	/// This may be of type <see cref="TlsAgreementCredentials"/> - for static key agreement.
	/// </remarks>
	public interface TlsAgreementCredentials : TlsCredentials
    {
        /// <summary>Calculate the agreement between the own private key and the other party's public key.</summary>
        /// <param name="peerPublicKey">The other party's public key.</param>
        /// <returns>The shared secret.</returns>
        byte[] GenerateAgreement(AsymmetricKeyParameter peerPublicKey);
    }
}

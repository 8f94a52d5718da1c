namespace Org.BouncyCastle.Crypto.Tls
{
    /// <summary>Base interface for a factory that produces <see cref="TlsCipher"/> instances.</summary>
    /// <remarks>
    /// The default factory implementation is <see cref="DefaultTlsCipherFactory"/>.
    /// </remarks>
	public interface TlsCipherFactory
    {
        /// <summary>Create a cipher.</summary>
        /// <param name="context">The <see cref="TlsContext"/> to use for initialization of cipher.</param>
        /// <param name="encryptionAlgorithm">An <see cref="EncryptionAlgorithm" /> value.</param>
        /// <param name="macAlgorithm">A <see cref="MacAlgorithm" /> value.</param>
        /// <exception cref="IOException">If the initialization fails due to conflicting parameters.</exception>
		TlsCipher CreateCipher(TlsContext context, int encryptionAlgorithm, int macAlgorithm);
    }
}

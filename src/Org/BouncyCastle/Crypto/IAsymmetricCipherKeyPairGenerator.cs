namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Generator of public/private key pairs.
    /// </summary>
    public interface IAsymmetricCipherKeyPairGenerator
    {
        /// <summary>Set up the generator with the given parameters.</summary>
        void Init(KeyGenerationParameters parameters);

        /// <summary>Create a new key pair.</summary>
        AsymmetricCipherKeyPair GenerateKeyPair();
    }
}

namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Provider of verifier factories.
    /// </summary>
    public interface IVerifierFactoryProvider
    {
        /// <summary>Create a verifier factory for the given algorithm details.</summary>
        IVerifierFactory CreateVerifierFactory(object algorithmDetails);
    }
}

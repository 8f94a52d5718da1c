namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Signer that can recover the message from the signature.
    /// </summary>
    public interface ISignerWithRecovery
        : ISigner
    {
        /// <summary>Return true if the whole message can be recovered.</summary>
        bool HasFullMessage();

        /// <summary>Return the recovered message.</summary>
        byte[] GetRecoveredMessage();

        /// <summary>Feed the signer with the message recovered from the signature.</summary>
        void UpdateWithRecoveredMessage(byte[] signature);
    }
}

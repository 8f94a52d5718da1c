namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Checks data against a calculated result.
    /// </summary>
    public interface IVerifier
    {
        /// <summary>Return true if the data is verified.</summary>
        bool IsVerified(byte[] data);

        /// <summary>Return true if the given section of the source is verified.</summary>
        bool IsVerified(byte[] source, int off, int length);
    }
}

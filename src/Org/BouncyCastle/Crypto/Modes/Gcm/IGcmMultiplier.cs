namespace Org.BouncyCastle.Crypto.Modes.Gcm
{
    /// <summary>
    /// Init with H first; MultiplyH then overwrites x with the product.
    /// </summary>
    public interface IGcmMultiplier
    {
        /// <summary>Initialise with the hash subkey H.</summary>
        void Init(byte[] H);

        /// <summary>Multiply x by H in place.</summary>
        void MultiplyH(byte[] x);
    }
}

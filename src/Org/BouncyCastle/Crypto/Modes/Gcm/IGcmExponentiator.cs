namespace Org.BouncyCastle.Crypto.Modes.Gcm
{
    /// <summary>
    /// Init must precede ExponentiateX; output receives a 16-byte field element, the same size as
    /// x.
    /// </summary>
    public interface IGcmExponentiator
    {
        /// <summary>Initialise with the field element x.</summary>
        /// <param name="x">A 16 byte array containing the value for x</param>
        void Init(byte[] x);

        /// <summary>
        /// Return p = x^e
        /// </summary>
        /// <param name="pow">The exponent e</param>
        /// <param name="output">The value to return mod p.</param>
        void ExponentiateX(long pow, byte[] output);
    }
}

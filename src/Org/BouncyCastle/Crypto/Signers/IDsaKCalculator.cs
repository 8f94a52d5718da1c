using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;

namespace Org.BouncyCastle.Crypto.Signers
{
    /// <summary>
    /// Interface define calculators of <c>K</c> values for DSA/ECDSA.
    /// </summary>
    public interface IDsaKCalculator
    {
        /// <summary>
        /// Return <code>true</code> if the calculator is deterministic, <code>false</code> otherwise.
        /// </summary>
        bool IsDeterministic { get; }

        /// <summary>
        /// Non-deterministic initialiser.
        /// </summary>
        /// <param name="n">The order of the DSA group.</param>
        /// <param name="random">A source of randomness.</param>
        void Init(BigInteger n, SecureRandom random);
        
        /// <summary>
        /// Deterministic initialiser.
        /// </summary>
        /// <param name="n">The order of the DSA group.</param>
        /// <param name="d">The DSA private value.</param>
        /// <param name="message">The message being passed to DSA signing.</param>
        void Init(BigInteger n, BigInteger d, byte[] message);

        /// <summary>
        /// Return the next valid value of <code>K</code>. 
        /// </summary>
        /// <returns>A value of K ready to be used in DSA signing.</returns>
        BigInteger NextK();
    }
}

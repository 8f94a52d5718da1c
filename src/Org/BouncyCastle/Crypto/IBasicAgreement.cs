using Org.BouncyCastle.Math;

namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Basic key agreement between two parties.
    /// </summary>
    public interface IBasicAgreement
    {
        /// <summary>Set up the agreement with the own private parameters.</summary>
        void Init(ICipherParameters parameters);

        /// <summary>Return the field size in bytes.</summary>
        int GetFieldSize();

        /// <summary>Compute the agreed value from the other party's public key.</summary>
        BigInteger CalculateAgreement(ICipherParameters pubKey);
    }
}

namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Factory of calculators that verify signatures.
    /// </summary>
    public interface IVerifierFactory
    {
        /// <summary>The algorithm details object for this factory.</summary>
        object AlgorithmDetails { get; }

        /// <summary>Create a calculator for verifying a signature.</summary>
        IStreamCalculator CreateCalculator();
    }
}

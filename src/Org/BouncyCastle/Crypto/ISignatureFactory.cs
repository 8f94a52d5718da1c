namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Factory of calculators that produce signatures.
    /// </summary>
    public interface ISignatureFactory
    {
        /// <summary>The algorithm details object for this factory.</summary>
        object AlgorithmDetails { get; }

        /// <summary>Create a calculator for a new signature.</summary>
        IStreamCalculator CreateCalculator();
    }
}

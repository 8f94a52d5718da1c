using System.IO;

namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Calculator fed through a stream.
    /// </summary>
    public interface IStreamCalculator
    {
        /// <summary>The stream the data is written to.</summary>
        Stream Stream { get; }

        /// <summary>Return the result of the calculation.</summary>
        object GetResult();
    }
}

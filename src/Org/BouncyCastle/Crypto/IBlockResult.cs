namespace Org.BouncyCastle.Crypto
{
    /// <summary>
    /// Result of an operation that produces a block of bytes.
    /// </summary>
    public interface IBlockResult
    {
        /// <summary>Return the result as a new array.</summary>
        byte[] Collect();

        /// <summary>Copy the result into the destination at the given offset and return the number of bytes copied.</summary>
        int Collect(byte[] destination, int offset);
    }
}

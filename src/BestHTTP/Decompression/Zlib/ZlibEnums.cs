/*
 * Declares the enums that configure and track zlib compression: direction, strategy, flush
 * behaviour, deflate flavor and per-block progress. The public enums are settings a caller picks.
 * The internal ones carry state inside the compressor and pick the stream framing (zlib, raw
 * deflate or gzip).
 */
namespace BestHTTP.Decompression.Zlib
{
    /// <summary>
    /// Progress of a deflate block; FinishStarted and FinishDone follow NeedMore and BlockDone.
    /// </summary>
    internal enum BlockState
    {
        NeedMore = 0,
        BlockDone = 1,
        FinishStarted = 2,
        FinishDone = 3,
    }

    public enum CompressionMode
    {
        Compress = 0,
        Decompress = 1,
    }

    public enum CompressionStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }

    internal enum DeflateFlavor
    {
        Store = 0,
        Fast = 1,
        Slow = 2,
    }

    public enum FlushType
    {
        None = 0,
        Partial = 1,
        Sync = 2,
        Full = 3,
        Finish = 4,
    }

    /// <summary>
    /// Stream framing; the numbers are explicit, so code must compare names, not assume zero-based
    /// values.
    /// </summary>
    internal enum ZlibStreamFlavor
    {
        ZLIB = 1950,
        DEFLATE = 1951,
        GZIP = 1952,
    }
}

namespace Ionic.Zlib
{
    /// <summary>
    /// An enum to specify the compression strategy.
    /// </summary>
    /// <remarks>
    /// <para>
    /// These values determine the strategy parameter used internally by
    /// the compressor.
    /// </para>
    ///
    /// <para>
    /// For more information see
    /// <see href="http://www.ietf.org/rfc/rfc1950.txt">
    /// The comments in the ZFORMAT specification</see>,
    /// where they are described in terms of "A Description of the Method
    /// Used for Compression".
    /// </para>
    /// </remarks>
    public enum CompressionStrategy
    {
        /// <summary>
        ///   The default strategy is probably the best overall strategy, good for nearly any data pattern.
        /// </summary>
        Default = 0, // formerly Z_DEFAULT_STRATEGY

        /// <summary>
        ///   The <c>Filtered</c> strategy tells the compressor that the data to be compressed is may not be textual in
        ///   nature. Perhaps it is audio data, or display buffers from a graphics program.  In these patterns, there may
        ///   be many small differences between adjacent bytes.  The <c>Filtered</c> strategy forces more Huffman coding
        ///   to be used, and less string matching. It is something of a compromise between the <c>Default</c> and
        ///   <c>HuffmanOnly</c> strategies.
        /// </summary>
        Filtered = 1,  // formerly Z_FILTERED

        /// <summary>
        ///   Using the HuffmanOnly strategy forces the compressor to use only huffman encoding, and not string matching
        ///   or any other heuristics. This is analogous to a theoretical zero-pass compression algorithm, in that it
        ///   attempts to reduce entropy based only on the frequency of symbols in the input. With some binary inputs,
        ///   such as images, this method can actually create a better output than the default method. It will not, of
        ///   course, perform as well as more advanced compression techniques on other data patterns.  The use of this
        ///   strategy has virtually no performance penalty in speed.
        /// </summary>
        HuffmanOnly = 2,  // formerly Z_HUFFMAN_ONLY
    }
}

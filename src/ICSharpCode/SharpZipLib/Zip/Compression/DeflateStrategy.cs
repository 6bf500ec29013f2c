/*
 * Enumerates deflate compression strategies, with Default as zero.
 */
namespace ICSharpCode.SharpZipLib.Zip.Compression
{
	public enum DeflateStrategy
	{
		Default,
		Filtered,
		HuffmanOnly,
	}
}

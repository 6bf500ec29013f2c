/*
 * Defines ZIP archive settings and contracts: compression methods, update modes, test stages and
 * strategies, Zip64 use and a test-result callback. Storage supplies temporary, final or
 * direct-update streams, and data sources open a stream either statically or per entry and name.
 */
using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	public enum CompressionMethod
	{
		/// <summary>
		/// Values are set explicitly; Stored 0, Deflated 8 and Deflate64 9 match the ZIP format's
		/// method numbers.
		/// </summary>
		Stored = 0,
		Deflated = 8,
		Deflate64 = 9,
		BZip2 = 11,
		WinZipAES = 99,
	}

	public enum FileUpdateMode
	{
		Safe,
		Direct,
	}

	public enum TestOperation
	{
		Initialising,
		EntryHeader,
		EntryData,
		EntryComplete,
		MiscellaneousTests,
		Complete,
	}

	public enum TestStrategy
	{
		FindFirstError,
		FindAllErrors,
	}

	public enum UseZip64
	{
		Off,
		On,
		Dynamic,
	}

	public delegate void ZipTestResultHandler(TestStatus status, string message);

	public interface IArchiveStorage
	{
		FileUpdateMode UpdateMode { get; }

		Stream GetTemporaryOutput();

		Stream ConvertTemporaryToFinal();

		Stream MakeTemporaryCopy(Stream stream);

		Stream OpenForDirectUpdate(Stream stream);

		void Dispose();
	}

	public interface IDynamicDataSource
	{
		Stream GetSource(ZipEntry entry, string name);
	}

	public interface IStaticDataSource
	{
		Stream GetSource();
	}

	/// <summary>
	/// Has no access modifier, so it is internal; builds tagged extra data from a tag and the byte
	/// range given by offset and count.
	/// </summary>
	interface ITaggedDataFactory
	{
		ITaggedData Create(short tag, byte[] data, int offset, int count);
	}
}

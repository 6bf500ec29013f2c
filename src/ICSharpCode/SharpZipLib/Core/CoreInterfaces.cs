/*
 * Declares SharpZipLib's scanning callbacks for completed, failed and processed files, failed
 * directories and progress, together with interfaces that transform file and directory names and
 * that filter names by match.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void CompletedFileHandler(object sender, ScanEventArgs e);

	public delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);

	public delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);

	public delegate void ProcessFileHandler(object sender, ScanEventArgs e);

	public delegate void ProgressHandler(object sender, ProgressEventArgs e);

	public interface INameTransform
	{
		string TransformFile(string name);

		string TransformDirectory(string name);
	}

	public interface IScanFilter
	{
		bool IsMatch(string name);
	}
}

using System;
using System.IO;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// NameAndSizeFilter filters based on name and file size.
	/// A sample use would be to prevent large or unwanted files from being added
	/// to a archive.
	/// </summary>
	/// <example>This sample shows how to filter out zero sized files (empty).
	/// <code>
	/// using System;
	/// using System.IO;
	/// using ICSharpCode.SharpZipLib.Core;
	/// 
	/// class MainClass
	/// {
	/// 	public static void Main(string[] args)
	/// 	{
	///			FileSystemScanner scanner = new FileSystemScanner("");
	/// 		scanner.SetFileFilter(new NameAndSizeFilter("*", 1, 0x7fffffff));
	/// 		scanner.ProcessFile += new ICSharpCode.SharpZipLib.Core.FileSystemScanner.ProcessFileHandler(ShowFile);
	/// 	}
	/// 
	/// 	public static void ShowFile(object sender, ScanEventArgs e)
	/// 	{
	/// 		Console.WriteLine(e.Name);
	/// 	}
	/// }
	/// </code>
	/// </example>
	/// <seealso cref="PathFilter">PathFilter</seealso>
	/// <seealso cref="ExtendedPathFilter">ExtendedPathFilter</seealso>
	public class NameAndSizeFilter : PathFilter
	{
		/// <summary>
		/// These defaults accept any length, but the constructor always overwrites both.
		/// </summary>
		long minSize_ = 0;
		long maxSize_ = long.MaxValue;
		
		/// <summary>
		/// Initialise a new instance of <see cref="NameAndSizeFilter"></see>.
		/// </summary>
		/// <param name="filter">The <see cref="NameFilter">filter</see> to apply.</param>
		/// <param name="minSize">The minimum file size to include.</param>
		/// <param name="maxSize">The maximum file size to include.</param>
		public NameAndSizeFilter(string filter, long minSize, long maxSize) : base(filter)
		{
			minSize_ = minSize;
			maxSize_ = maxSize;
		}
		
		/// <summary>
		/// Test a name to see if it matches the filter.
		/// </summary>
		/// <param name="fileName">The name to test.</param>
		/// <returns>True if the name matches, false otherwise.</returns>
		/// <seealso cref="NameFilter.IsMatch"></seealso>
		public override bool IsMatch(string fileName)
		{ 
			// The length is read before the name test, so every candidate touches the file system.
			// FileInfo.Length throws FileNotFoundException for a missing file or a directory
			// instead of returning false.
			FileInfo fileInfo = new FileInfo(fileName);
			
			long length = fileInfo.Length; 
			// Both bounds are inclusive. With 1 and 0x7fffffff, a zero-byte file fails and a
			// one-byte file passes. If MinSize is greater than MaxSize, nothing matches.
			return 
				(base.IsMatch(fileName)) &&
				(MinSize <= length) &&
				(MaxSize >= length);
		}
		
		/// <summary>
		/// Get/set the minimum size for a file that will match this filter.
		/// </summary>
		public long MinSize 
		{
			get { return minSize_; }
			set { minSize_ = value; }
		}		

		/// <summary>
		/// Get/set the maximum size for a file that will match this filter.
		/// </summary>
		public long MaxSize 
		{
			get { return maxSize_; }
			set { maxSize_ = value; }
		}
	}
}

using System.IO;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// PathFilter filters directories and files using a form of regular expression
	/// by full path name.
	/// See <see cref="NameFilter">NameFilter</see> for more detail on filtering.
	/// </summary>
	public class PathFilter : IScanFilter
	{
        NameFilter nameFilter_;

        /// <summary>
		/// Initialise a new instance of <see cref="PathFilter"></see>.
		/// </summary>
		/// <param name="filter">The <see cref="NameFilter">filter</see> expression to apply.</param>
		public PathFilter(string filter)
		{
			nameFilter_ = new NameFilter(filter);
		}
		
		/// <summary>
		/// Test a name to see if it matches the filter.
		/// </summary>
		/// <param name="name">The name to test.</param>
		/// <returns>True if the name matches, false otherwise.</returns>
		/// <seealso cref="NameFilter.IsMatch"></seealso>
		virtual public bool IsMatch(string name)
		{
			// The name is expanded to a full path against the current directory before matching.
			// Relative names are therefore tested as absolute paths, and the result depends on the
			// working directory.
			return nameFilter_.IsMatch(Path.GetFullPath(name));
		}
	}
}

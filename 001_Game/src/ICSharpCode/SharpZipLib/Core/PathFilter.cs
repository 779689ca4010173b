/*
 * Adapts a NameFilter to full paths: IsMatch expands a non-empty name with Path.GetFullPath and
 * tests the result against the pattern given to the constructor.
 */
using System.IO;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// PathFilter filters directories and files using a form of <see cref="System.Text.RegularExpressions">regular expressions</see>
	/// by full path name.
	/// See <see cref="NameFilter">NameFilter</see> for more detail on filtering.
	/// </summary>
	public class PathFilter : IScanFilter
	{
		/// <summary>
		/// Initialise a new instance of PathFilter.
		/// </summary>
		/// <param name="filter">The filter expression to use.</param>
		/// <seealso cref="NameFilter.NameFilter(string)"/>
		public PathFilter(string filter)
		{
			nameFilter_ = new NameFilter(filter);
		}
		
		/// <summary>
		/// Test a name to see if it matches the filter.
		/// </summary>
		/// <param name="name">The name to test.</param>
		/// <returns>True if the name matches the filter, false otherwise.</returns>
		/// <seealso cref="NameFilter.IsMatch(string)">NameFilter.IsMatch</seealso>
		public virtual bool IsMatch(string name)
		{
			bool result = false;
			
			if ( name != null ) {
				// A null name returns false. An empty name skips GetFullPath, which throws on
				// empty input. A relative name such as a.txt is resolved against the current
				// directory first, so the pattern must match the absolute form.
				string cooked = (name.Length > 0) ? Path.GetFullPath(name) : "";
				result = nameFilter_.IsMatch(cooked);
				}

			return result;
		}

		NameFilter nameFilter_;
	}
}

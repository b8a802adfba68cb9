/*
 * Path helpers: a text test and split for UNC paths, and a write-and-delete probe that reduces a
 * path to a directory, creates a test file there and removes it.
 */
using System;
using System.IO;

namespace ObtaTia.Base
{
	/// <summary>
	/// static class containing extended path routines
	/// </summary>
	public static class PathEx
	{
        /// <summary>
        /// Returns true if the server name is determined to be a valid network (UNC) path. 
        /// </summary>
        /// <param name="path">path string to test</param>
        public static bool IsUnc(string path)
        {
            // Purely textual test on a leading double backslash; the server is not contacted.
            return path.StartsWith( @"\\");
        }
        
        /// <summary>
        /// Return the server name for the network (UNC) path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetServerFromUnc(string path)
        {
            // Example: \\srv\share\a splits into "", "", "srv", "share", "a", so "srv" is
            // returned; C:\x yields "C:", "x" and throws.
            string[] pieces = path.Split(new char[] { '\\' });

            // the first 3 strings should be a null, a null, then server name
            if (pieces.Length > 2 &&
                String.IsNullOrEmpty(pieces[0]) &&
                String.IsNullOrEmpty(pieces[1]))
            {
                return pieces[2];
            }

            // otherwise, error
            throw new Exception("Invalid UNC path");
        }

		/// <summary>
		/// Picks the directory: a trailing backslash or an extension means the containing
		/// directory, else the whole path. Example: C:\Data\ and C:\Data\a.txt both give C:\Data,
		/// and C:\Data is used as is. Errors from creating the file propagate as exceptions rather
		/// than a false return.
		/// </summary>
		public static bool CheckWriteDeletePermissions( string path)
		{
			bool transfersSuccessfully = false;

			string targetFileName;

			// format a target filename that is an actual file of some sort
			// so we can appropriately test permissions in a path that MAY or
			// may not EXIST
			if( path.EndsWith( @"\"))
			{
				// it is a directory, request the directory infor
				 targetFileName = Path.GetDirectoryName(path);
			}
            else if (Path.HasExtension(path))
			{
				// it has an extension then it is a filename
				targetFileName = Path.GetDirectoryName(path);
			}
			else
			{
				// it may or may not be a filename with no extension
				targetFileName = path;
			}

			// Add a filename for the test
			targetFileName = Path.Combine( targetFileName, "WriteDeleteFileTest.pdf");

			// delete the file in case it already exists
			File.Delete( targetFileName);

			// now try to create the target test file
			using( FileStream stream = new FileStream( targetFileName, FileMode.CreateNew, FileAccess.Write))
			{
				// write some data to the file, this PDF will then be deleted.
				stream.WriteByte( 0xff);
			}

			// check if it exists
			if( File.Exists( targetFileName))
			{
				File.Delete( targetFileName);

				// it works!
				transfersSuccessfully = true;
			}

			return transfersSuccessfully;
		}
	}
}

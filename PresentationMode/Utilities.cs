namespace PresentationMode
{
    using System;
    using System.Text;
    using System.IO;
    using System.Drawing;
    using System.Globalization;

    public static class Utilities
    {
		
		/// <summary>
		/// Reduces a size proportionally to fit a boundary.
		/// </summary>
		/// <param name="size">The original size.</param>
		/// <param name="boundary">The boundary to shrink the original size into.</param>
		/// <returns>The new size.</returns>
		/// <remarks>
		/// The size given will always fit within the boundary when any of the width or height are the same
		/// as the boundary dimension, depending on which is the largest. The other will have a dimension smaller
		/// than the boundary, making it fit.
		/// </remarks>
		public static Size ShrinkSize(Size size, Size boundary)
		{
			// The larger of the two ratios decides the scale, so one side lands exactly on the
			// boundary and the other falls inside it. Example: 800x400 into 400x400 gives ratios 2
			// and 1, so the result is 400x200. A size smaller than the boundary gives a ratio
			// below 1 and is scaled up.
			double widthRatio  = Convert.ToDouble(size.Width)/Convert.ToDouble(boundary.Width);
			double heightRatio = Convert.ToDouble(size.Height)/Convert.ToDouble(boundary.Height);
			double ratio = Math.Max(widthRatio, heightRatio);

			// Clip keeps the rounded result between 0 and the boundary, so rounding can never push
			// one pixel past it.
			Size newSize = new Size(
				LORVITRA.MathEx.Clip(0, Convert.ToInt32(size.Width/ratio), boundary.Width),
				LORVITRA.MathEx.Clip(0, Convert.ToInt32(size.Height/ratio), boundary.Height));

			return newSize;
		}

        #region GetRelativePath
		/// <summary>
		/// Gets a relative path from a full path
		/// </summary>
        /// <param name="targetPath">The file to calculate the relative path to.</param>
		/// <param name="sourcePath">The directory the relative path starts from.</param>
		/// <returns>The relative path from the source directory to the target file.</returns>
		public static string GetRelativePath(string targetPath, string sourcePath)
		{
#region Parameters Checking

			// Blank or whitespace-only paths are rejected just like null ones.
			if (targetPath == null || targetPath.Trim().Length == 0)
			{
				throw new ArgumentNullException("targetPath");
			}

			if (sourcePath == null || sourcePath.Trim().Length == 0)
			{
				throw new ArgumentNullException("sourcePath");
			}
#endregion

            // Both paths are made absolute first so the segment comparison below works on full
            // paths from the same root.
            targetPath = Path.GetFullPath(targetPath);
            sourcePath = Path.GetFullPath(sourcePath);

            string targetFileName = Path.GetFileName(targetPath);

            // Only the target's directory is split; the file name is appended at the end on its
            // own.
            // A trailing separator, as a drive root has, would give an empty last segment.
            string[] baseDirs = Path.GetDirectoryName(targetPath).TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar); 
            string[] refDirs = sourcePath.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar); 
            
            //if we are on different drives, no relative path exists
            if (string.Compare(baseDirs[0], refDirs[0], true, CultureInfo.InvariantCulture) != 0)
            {
                throw new InvalidOperationException("Unable to calculate the relative path between "+sourcePath+" and "+targetPath);
            }

            // find common path
            int commonLength = 0;
            // Segments are compared without regard to case, so "C:\Data" and "c:\data" count as
            // the same.
            for (; commonLength < baseDirs.Length && commonLength < refDirs.Length; commonLength++)
            {
                if (string.Compare(baseDirs[commonLength], refDirs[commonLength], true, CultureInfo.InvariantCulture) != 0)
                {
                    break;
                }
            }
            
            StringBuilder relPath = new StringBuilder(); 

            // add back refs
            if (commonLength < refDirs.Length)
            {
                // Each source segment past the shared prefix adds one "..". Example: source C:\a\b
                // with target C:\a\c\f.txt gives "..\c\f.txt".
                for (int i = commonLength; i < refDirs.Length; i++)
                {
                    relPath.Append(@"..").Append(Path.DirectorySeparatorChar);
                }
            }

            // add remaining path
            if (commonLength < baseDirs.Length)
            {
                for (int i = commonLength; i < baseDirs.Length; i++)
                {
                    relPath.Append(baseDirs[i]).Append(Path.DirectorySeparatorChar);
                }
            }

            relPath.Append(targetFileName);

            return relPath.ToString();
        }
		#endregion

	}
}

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System;
    using System.IO;

    internal static class IOUtils
    {
        /// <summary>
        /// Picks the largest unit not above size and always prints two decimals: 1536 gives "1.50
        /// KB" and 2048 gives "2.00 KB". With comma grouping, 1023 gives "1,023.00 B".
        /// </summary>
        public static string GetSizeString(long size)
        {
            const decimal KiloByte = 1024.0M;
            const decimal MegaByte = KiloByte * KiloByte;
            const decimal GigaByte = MegaByte * KiloByte;

            long divider = 1L;
            string unit  = "";

            if (size < (long)KiloByte)
            {
                divider = 1L;
                unit    = "B";
            }
            else if (size < (long)MegaByte)
            {
                divider = (long)KiloByte;
                unit    = "KB";
            }
            else if (size < (long)GigaByte)
            {
                divider = (long)MegaByte;
                unit    = "MB";
            }
            else
            {
                // GB is the largest unit, so bigger sizes stay in GB: 2 TB prints "2,048.00 GB".
                divider = (long)GigaByte;
                unit    = "GB";
            }

            if ((size % divider) == 0)
                return string.Format("{0:N2} {1}", Math.Round((double) size / divider, 0), unit);

            return string.Format("{0:N2} {1}", Math.Round((double) size / divider, 2), unit);
        }

        /// <summary>
        /// Converts all directory separator characters to the default character. Removes the possbile directory separator
        /// at the end of the path. If there are more directory separators in a row, they will be replaced with a single.
        /// </summary>
        /// <param name="getFullPath">Defines if the Path.GetFullPath-function needs be applied to the path.</param>
        public static string NormalizePath(string path, bool getFullPath, bool caseSensitive)
        {
            // Forward slashes are converted first so the trimming and collapsing below see only
            // one separator kind.
            path = path.Replace('/', Path.DirectorySeparatorChar);

            if (getFullPath)
                path = Path.GetFullPath(path);

            path = path.Trim();

            // Every trailing separator is removed; a path of separators only, such as the root "/",
            // becomes empty.
            while (path.Length != 0 && path[path.Length - 1] == Path.DirectorySeparatorChar)
                path = path.Remove(path.Length - 1, 1);

            string twoSeparators = new string(Path.DirectorySeparatorChar, 2);
            string oneSeparator  = new string(Path.DirectorySeparatorChar, 1);

            while (path.Contains(twoSeparators))
                path = path.Replace(twoSeparators, oneSeparator);

            // Upper-casing makes paths that differ only in case compare equal.
            if (!caseSensitive)
                path = path.ToUpperInvariant();

            return path;
        }

    }
}

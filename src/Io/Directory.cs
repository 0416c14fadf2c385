/*
 * Lets callers work with directories through SystemPath values instead of raw strings. Each method
 * turns its path into a string with BasePath.Manipulator.GetAsString and calls the matching
 * System.IO.Directory method. Listing methods then wrap each returned string in a new SystemPath.
 * The class's own SearchOption is mapped onto System.IO.SearchOption before any pattern search,
 * and no state is kept between calls.
 */
using DallaVo.Io.Path;
using DallaVo.Debugging;

namespace DallaVo.Io
{
    public static class Directory
    {
        /// <summary>
        /// Mirrors the two System.IO search options so callers need not reference System.IO for
        /// searches.
        /// </summary>
        public enum SearchOption
        {
            AllDirectories,
            TopDirectoryOnly
        }

        /// <summary>
        /// Maps each member one to one; any other value, such as an out-of-range integer cast to
        /// the enum, throws InvalidOperationException.
        /// </summary>
        private static System.IO.SearchOption ConvertSearchOption(SearchOption searchOption)
        {
            switch (searchOption)
            {
                case SearchOption.AllDirectories:
                    return System.IO.SearchOption.AllDirectories;
                case SearchOption.TopDirectoryOnly:
                    return System.IO.SearchOption.TopDirectoryOnly;
                default:
                    throw new System.InvalidOperationException("Unexpected search option");
            }
        }

        /// <summary>
        /// Ensures a directory exists.
        /// </summary>
        public static void EnsureExists(SystemPath path)
        {
            // The Exists check is redundant for System.IO, whose CreateDirectory does nothing for
            // an existing directory, but it avoids the call when nothing is needed.
            if (!Exists(path))
                CreateDirectory(path);
        }

        /// <summary>
        /// Tests if a directory exists.
        /// </summary>
        public static bool Exists(SystemPath path)
        {
            return System.IO.Directory.Exists(BasePath.Manipulator.GetAsString(path));
        }

        public static void CreateDirectory(SystemPath path)
        {
            // System.IO creates every missing parent directory along the path as well.
            System.IO.Directory.CreateDirectory(BasePath.Manipulator.GetAsString(path));
        }

        public static void Delete(SystemPath path)
        {
            // Without the recursive flag System.IO throws an IOException if the directory is not
            // empty.
            System.IO.Directory.Delete(BasePath.Manipulator.GetAsString(path));
        }

        public static void Delete(SystemPath path, bool recursive)
        {
            System.IO.Directory.Delete(BasePath.Manipulator.GetAsString(path), recursive);
        }

        /// <summary>
        /// Keeps the order of the input strings; an empty array gives an empty array.
        /// </summary>
        private static SystemPath[] CreatePathsFromStrings(string[] strings)
        {
            int count = strings.Length;
            SystemPath[] paths = new SystemPath[count];
            for (int i=0; i<count; i++)
            {
                paths[i] = new SystemPath(strings[i]);
            }

            return paths;
        }
        
        public static SystemPath[] GetDirectories(SystemPath path)
        {
            return CreatePathsFromStrings(System.IO.Directory.GetDirectories(BasePath.Manipulator.GetAsString(path)));
        }

        /// <summary>
        /// Searches only the top directory unless told otherwise.
        /// </summary>
        public static SystemPath[] GetDirectories(SystemPath path, string searchPattern, SearchOption searchOption = Io.Directory.SearchOption.TopDirectoryOnly)
        {
            return CreatePathsFromStrings(System.IO.Directory.GetDirectories(BasePath.Manipulator.GetAsString(path), searchPattern, ConvertSearchOption(searchOption)));
        }

        public static SystemPath[] GetFiles(SystemPath path)
        {
            return CreatePathsFromStrings(System.IO.Directory.GetFiles(BasePath.Manipulator.GetAsString(path)));
        }

        public static SystemPath[] GetFiles(SystemPath path, string searchPattern,
            SearchOption searchOption = Io.Directory.SearchOption.TopDirectoryOnly)
        {
            return CreatePathsFromStrings(System.IO.Directory.GetFiles(BasePath.Manipulator.GetAsString(path), searchPattern, ConvertSearchOption(searchOption)));
        }
    }
}

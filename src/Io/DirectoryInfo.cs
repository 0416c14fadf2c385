/*
 * Wraps a System.IO.DirectoryInfo built from a SystemPath, exposing existence and attributes
 * converted through File's enum conversions.
 */
using DallaVo.Io.Path;

namespace DallaVo.Io
{
    public class DirectoryInfo
    {
        System.IO.DirectoryInfo info;

        public DirectoryInfo(SystemPath path)
        {
            info = new System.IO.DirectoryInfo(BasePath.Manipulator.GetAsString(path));
        }

        public FileAttributes Attributes
        {
            get
            {
                return File.ConvertToFileAttributes(info.Attributes);
            }
            set
            {
                info.Attributes = File.ConvertToSystemFileAttributes(value);
            }
        }

        /// <summary>
        /// System.IO caches this value, so it may not reflect later changes on disk.
        /// </summary>
        public bool Exists => info.Exists;
    }
}

/*
 * Mirrors System.IO.FileAttributes as a flags enum, and wraps System.IO.FileNotFoundException in a
 * type of this namespace.
 */
using System;

namespace DallaVo.Io
{
    /// <summary>
    /// The names and values of System.IO.FileAttributes, which File converts by name.
    /// </summary>
    [Flags]
    public enum FileAttributes
    {
        /// <summary>
        /// Each value is one bit, so values combine with | and are tested with &amp;. For example,
        /// ReadOnly | Hidden is 3.
        /// </summary>
        ReadOnly = 1,
        Hidden = 2,
        System = 4,
        Directory = 16,
        Archive = 32,
        Device = 64,
        Normal = 128,
        Temporary = 256,
        SparseFile = 512,
        ReparsePoint = 1024,
        Compressed = 2048,
        Offline = 4096,
        NotContentIndexed = 8192,
        Encrypted = 16384,
        IntegrityStream = 32768,
        NoScrubData = 131072
    }

    public class FileNotFoundException : Exception
    {
        /// <summary>
        /// Keeps the wrapped exception's message and holds that exception as InnerException.
        /// </summary>
        public FileNotFoundException(System.IO.FileNotFoundException fileNotFoundException)
            : base(fileNotFoundException.Message, fileNotFoundException)
        {
        }
    }
}

/*
 * Lets callers do file operations with SystemPath arguments instead of strings. Each method
 * converts its paths with BasePath.Manipulator.GetAsString and forwards them to the same-named
 * System.IO.File method. The attribute methods also translate between this library's
 * FileAttributes and System.IO.FileAttributes by member name. They rethrow the system
 * file-not-found exception as the FileNotFoundException resolved in this namespace, built from the
 * original. DirectoryInfo reuses the two conversion helpers.
 */
using System;
using System.IO;
using DallaVo.Debugging;
using DallaVo.Io.Path;

namespace DallaVo.Io
{
    public static class File
    {
        /// <summary>
        /// Converts by formatting the value as text and parsing it into the other enum, so member
        /// names must match in both enums. For example ReadOnly|Hidden becomes "ReadOnly, Hidden",
        /// which Enum.Parse reads back as both flags. A name missing from the target enum makes
        /// Parse throw ArgumentException.
        /// </summary>
        internal static System.IO.FileAttributes ConvertToSystemFileAttributes(FileAttributes attributes)
        {
            return (System.IO.FileAttributes)Enum.Parse(typeof(System.IO.FileAttributes), attributes.ToString());
        }

        internal static FileAttributes ConvertToFileAttributes(System.IO.FileAttributes attributes)
        {
            return (FileAttributes)Enum.Parse(typeof(FileAttributes), attributes.ToString());
        }

        public static void SetAttributes(SystemPath path, FileAttributes attributes)
        {
            try
            {
                System.IO.File.SetAttributes(BasePath.Manipulator.GetAsString(path), ConvertToSystemFileAttributes(attributes));
            }
            catch (System.IO.FileNotFoundException fileNotFoundException)
            {
                // Only the file-not-found case is translated; other exceptions, such as access or
                // directory errors, pass through unchanged.
                throw new FileNotFoundException(fileNotFoundException);
            }
        }

        public static FileAttributes GetAttributes(SystemPath path)
        {
            try
            {
                return ConvertToFileAttributes(System.IO.File.GetAttributes(BasePath.Manipulator.GetAsString(path)));
            }
            catch (System.IO.FileNotFoundException fileNotFoundException)
            {
                throw new FileNotFoundException(fileNotFoundException);
            }
        }
        
        /// <summary>
        /// The caller owns the returned stream and must dispose it to release the file.
        /// </summary>
        public static System.IO.FileStream OpenRead(SystemPath path)
        {
            return System.IO.File.OpenRead(BasePath.Manipulator.GetAsString(path));
        }

        public static byte[] ReadAllBytes(SystemPath path)
        {
            return System.IO.File.ReadAllBytes(BasePath.Manipulator.GetAsString(path));
        }

        public static string ReadAllText(SystemPath path)
        {
            return System.IO.File.ReadAllText(BasePath.Manipulator.GetAsString(path));
        }

        public static System.IO.FileStream OpenWrite(SystemPath path)
        {
            // System.IO opens or creates the file without truncating it, so old bytes beyond what
            // is written remain.
            return System.IO.File.OpenWrite(BasePath.Manipulator.GetAsString(path));
        }

        public static void WriteAllBytes(SystemPath path, byte[] bytes)
        {
            // Creates the file or overwrites its whole content.
            System.IO.File.WriteAllBytes(BasePath.Manipulator.GetAsString(path), bytes);
        }
        
        public static void AppendAllText(SystemPath path, string text)
        {
            System.IO.File.AppendAllText(BasePath.Manipulator.GetAsString(path), text);
        }

        public static StreamWriter AppendText(SystemPath path)
        {
            // Creates the file if it is missing; the caller disposes the writer.
            return System.IO.File.AppendText(BasePath.Manipulator.GetAsString(path));
        }

        public static void WriteAllText(SystemPath path, string text)
        {
            System.IO.File.WriteAllText(BasePath.Manipulator.GetAsString(path), text);
        }

        public static StreamWriter CreateText(SystemPath path)
        {
            // Overwrites any existing file; the caller disposes the writer.
            return System.IO.File.CreateText(BasePath.Manipulator.GetAsString(path));
        }

        /// <summary>
        /// Checks if a file exists.
        /// </summary>
        public static bool Exists(SystemPath path)
        {
            return System.IO.File.Exists(BasePath.Manipulator.GetAsString(path));
        }
        
        /// <summary>
        /// Copies a file from the source to the destination.
        /// </summary>
        /// <param name="overwrite">Whether to overwrite the destination file if it exists.</param>
        public static void Copy(SystemPath sourcePath, SystemPath destinationPath, bool overwrite = false)
        {   
            // Both paths are converted before the copy so conversion errors surface before any
            // file is touched.
            string sourceFilePath = BasePath.Manipulator.GetAsString(sourcePath);
            string destinationFilePath = BasePath.Manipulator.GetAsString(destinationPath);
            
            // With overwrite false, System.IO throws IOException if the destination already
            // exists.
            System.IO.File.Copy(sourceFilePath, destinationFilePath, overwrite);
        }

        public static void Delete(SystemPath path)
        {
            System.IO.File.Delete(BasePath.Manipulator.GetAsString(path));
        }
        
        public static void Move(SystemPath sourcePath, SystemPath destinationPath)
        {   
            string sourceFilePath = BasePath.Manipulator.GetAsString(sourcePath);
            string destinationFilePath = BasePath.Manipulator.GetAsString(destinationPath);
            
            System.IO.File.Move(sourceFilePath, destinationFilePath);
        }

        /// <summary>
        /// Replaces the destination file with the source file.
        /// </summary>
        /// <param name="sourcePath">The file to replace the destination file with.</param>
        /// <param name="destinationPath">The destination where the source file will replace.</param>
        /// <param name="destinationBackupPath">The destination file backup. Can be null if no backup is required.</param>
        public static void Replace(SystemPath sourcePath, SystemPath destinationPath, SystemPath destinationBackupPath)
        {
            string sourceFilePath = BasePath.Manipulator.GetAsString(sourcePath);
            string destinationFilePath = BasePath.Manipulator.GetAsString(destinationPath);

            // A null backup path is never passed to GetAsString; System.IO then replaces the file
            // without keeping a backup.
            if (destinationBackupPath == null)
            {
                // System.IO requires the destination file to exist already, unlike Copy or Move.
                System.IO.File.Replace(sourceFilePath, destinationFilePath, null);
            }
            else
            {
                string destinationFileBackupPath = BasePath.Manipulator.GetAsString(destinationBackupPath);
                System.IO.File.Replace(sourceFilePath, destinationFilePath, destinationFileBackupPath);
            }
        }
   }
}

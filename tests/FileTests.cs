using System;
using System.Linq;
using DallaVo.Io;
using DallaVo.Io.Path;
using DallaVo.Json;
using UnityEngine;
using Xunit;

public class FileTests
{
    /// <summary>
    /// A fresh folder under temp for each test instance keeps runs apart.
    /// </summary>
    private readonly string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());

    private SystemPath At(string relativePath) => new SystemPath(System.IO.Path.Combine(root, relativePath));

    private static string[] Names(SystemPath[] paths) =>
        paths.Select(path => System.IO.Path.GetFileName(BasePath.Manipulator.GetAsString(path))).OrderBy(name => name).ToArray();

    [Fact]
    public void FilesAndFoldersWorkOverSystemPaths()
    {
        // Missing parent folders are created too.
        Directory.EnsureExists(At("a/b"));
        File.WriteAllText(At("a/b/keep.txt"), "kept");
        // A second call leaves the existing folder and its file alone.
        Directory.EnsureExists(At("a/b"));
        Assert.True(File.Exists(At("a/b/keep.txt")));

        File.WriteAllText(At("a/one.txt"), "one");
        File.AppendAllText(At("a/one.txt"), "+");
        Assert.Equal("one+", File.ReadAllText(At("a/one.txt")));
        File.Copy(At("a/one.txt"), At("a/b/two.txt"));
        // Copying without overwrite onto an existing file throws an IOException subtype.
        Assert.ThrowsAny<System.IO.IOException>(() => File.Copy(At("a/one.txt"), At("a/b/two.txt")));
        File.WriteAllBytes(At("a/three.txt"), new byte[] { 51 });
        File.Copy(At("a/three.txt"), At("a/b/two.txt"), true);
        Assert.Equal("3", File.ReadAllText(At("a/b/two.txt")));
        File.Move(At("a/three.txt"), At("a/b/four.txt"));

        // Without a pattern, only the top folder is listed. three.txt has moved away.
        Assert.Equal(new[] { "one.txt" }, Names(Directory.GetFiles(At("a"))));
        Assert.Equal(new[] { "four.txt", "keep.txt", "one.txt", "two.txt" }, Names(Directory.GetFiles(At("a"), "*.txt", Directory.SearchOption.AllDirectories)));
        Assert.Equal(new[] { "b" }, Names(Directory.GetDirectories(At("a"), "*")));

        // The destination takes the source's content, the old destination goes to the backup, and
        // the source is removed.
        File.Replace(At("a/b/four.txt"), At("a/one.txt"), At("a/backup.txt"));
        Assert.Equal("3", File.ReadAllText(At("a/one.txt")));
        Assert.Equal("one+", File.ReadAllText(At("a/backup.txt")));
        // With a null backup, the old content is dropped; the source is still removed.
        File.Replace(At("a/b/two.txt"), At("a/backup.txt"), null);
        Assert.Equal("3", File.ReadAllText(At("a/backup.txt")));
        Assert.False(File.Exists(At("a/b/two.txt")));

        File.SetAttributes(At("a/one.txt"), FileAttributes.ReadOnly);
        Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(At("a/one.txt")));
        // ReadOnly is cleared again so the deletes below don't meet a read-only file.
        File.SetAttributes(At("a/one.txt"), FileAttributes.Normal);
        DirectoryInfo folder = new DirectoryInfo(At("a"));
        Assert.True(folder.Exists);
        Assert.True(folder.Attributes.HasFlag(FileAttributes.Directory));

        File.Delete(At("a/one.txt"));
        Assert.False(File.Exists(At("a/one.txt")));
        Directory.Delete(At("a"), true);
        Assert.False(Directory.Exists(At("a")));
    }

    [Fact]
    public void AttributesOfAMissingFileThrowTheFrameworksFileNotFound()
    {
        // This is a sibling of the temp folder and is never created.
        SystemPath missing = new SystemPath(root + ".txt");
        FileNotFoundException exception = Assert.Throws<FileNotFoundException>(() => File.GetAttributes(missing));
        Assert.IsType<System.IO.FileNotFoundException>(exception.InnerException);
        Assert.Throws<FileNotFoundException>(() => File.SetAttributes(missing, FileAttributes.ReadOnly));
    }

    [Fact]
    public void ExportAssetGivesItsPathAndRunsTheRegisteredExport()
    {
        DataStorageExportAsset asset = JsonUtility.FromJson<DataStorageExportAsset>("{\"tempExportPath\":\"/tmp/export.json\",\"indented\":true}");
        Assert.Equal("/tmp/export.json", BasePath.Manipulator.GetAsString(asset.exportPath));
        // An empty path gives a null exportPath.
        Assert.Null(JsonUtility.FromJson<DataStorageExportAsset>("{\"tempExportPath\":\"\"}").exportPath);
        // Export before SetExportAction throws.
        Assert.Throws<NullReferenceException>(asset.Export);

        bool? exportedIndented = null;
        asset.SetExportAction(indented => exportedIndented = indented);
        asset.Export();
        // The indented flag from the JSON reaches the action.
        Assert.True(exportedIndented);
    }
}

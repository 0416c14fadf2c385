using System;
using System.Collections.Generic;
using System.Linq;
using DallaVo;
using DallaVo.AssetManagement;
using DallaVo.ManagerBase;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class AssetTests
{
    private class Callbacks : IAsynchronousOperation<Dictionary<string, Object>>
    {
        public readonly List<Dictionary<string, Object>> completed = new List<Dictionary<string, Object>>();
        public readonly List<Exception> errors = new List<Exception>();

        public void OnComplete(Dictionary<string, Object> assets) => completed.Add(assets);
        public void OnError(Exception exception) => errors.Add(exception);
    }

    /// <summary>
    /// xUnit makes a new instance per test, so each test has its own manager, gathering and
    /// callbacks.
    /// </summary>
    private readonly AssetManager assetManager = new GameObject("Initialiser").AddComponent<Initialiser>().AcquireManager<AssetManager>();
    private readonly AssetNameGathering gathering = new AssetNameGathering();
    private readonly Callbacks callbacks = new Callbacks();

    [Fact]
    public void GatheredNamesLoadAsOneBatchInALaterFrame()
    {
        // The duplicate and the empty name add nothing: only two keys come back.
        foreach (string name in new[] { "RuntimeConfiguration", "TemplateConfiguration", "RuntimeConfiguration", "", "Removed", "AlsoRemoved" })
            gathering.Add(name);
        gathering.Remove("Removed");
        gathering.RemoveRange(new[] { "AlsoRemoved" });

        // Nothing completes at once. The single batch arrives only after frames are played.
        Assert.NotNull(gathering.LoadAssets(assetManager, callbacks));
        Assert.Empty(callbacks.completed);
        MonoBehaviour.PlayFrame();
        MonoBehaviour.PlayFrame();

        Dictionary<string, Object> assets = Assert.Single(callbacks.completed);
        Assert.Equal(new[] { "RuntimeConfiguration", "TemplateConfiguration" }, assets.Keys.OrderBy(name => name));
        // This checks that the real resource file is loaded, not a placeholder.
        Assert.Contains("adMobTestDevices", Assert.IsType<TextAsset>(assets["TemplateConfiguration"]).text);
        Assert.Empty(callbacks.errors);
    }

    [Fact]
    public void AMissingAssetReachesOnError()
    {
        gathering.Add("TemplateConfiguration");
        gathering.Add("NoSuchAsset");
        gathering.LoadAssets(assetManager, callbacks);
        // One missing name fails the whole batch, with one OnError and no OnComplete.
        MonoBehaviour.PlayFrame();

        Assert.Single(callbacks.errors);
        Assert.Empty(callbacks.completed);
    }

    [Fact]
    public void AnEmptyGatheringThrows()
    {
        // An empty name counts as nothing, so there is nothing to load.
        gathering.Add("");
        Assert.Throws<InvalidOperationException>(() => gathering.LoadAssets(assetManager, callbacks));
    }
}

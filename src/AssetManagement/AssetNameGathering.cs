using DallaVo.Collections.Generic;
using DallaVo.Debugging;
using System;
using System.Collections.Generic;

namespace DallaVo.AssetManagement
{
    public class AssetNameGathering : IDebugLogType
    {
        /// <summary>
        /// A set, so adding the same name twice keeps one entry and loads it once.
        /// </summary>
        private readonly HashSet<string> assetNames = new HashSet<string>();

        /// <summary>
        /// If the name is null or empty, it is ignored.
        /// </summary>
        public void Add(string assetName)
        {
            if (!string.IsNullOrEmpty(assetName))
                assetNames.Add(assetName);
        }

        public bool Remove(string assetName)
        {
            return assetNames.Remove(assetName);
        }

        public void RemoveRange(IEnumerable<string> assetNamesToRemove)
        {
            // A null sequence throws when the loop starts.
            foreach (string removableAssetName in assetNamesToRemove)
                assetNames.Remove(removableAssetName);
        }

        /// <exception cref="InvalidOperationException">If no assets are present to load.</exception>
        public AssetManager.IHandle LoadAssets(AssetManager assetManager, IAsynchronousOperation<Dictionary<string, UnityEngine.Object>> callbacks)
        {
            // An empty set throws rather than returning a null handle.
            if (assetNames.Count > 0)
            {
                // Create a dictionary of assets instead of acting upon singular callbacks to
                // ensure that all callbacks are called only when all assets have been loaded.
                Dictionary<string, UnityEngine.Object> loadedAssetsByAssetName = new DeferredDictionary<string, UnityEngine.Object>();
                Action callOnComplete = delegate
                {
                    callbacks.OnComplete(loadedAssetsByAssetName);
                };

                AssetManager.IHandle lastCallHandle = null;
                
                // Note that it's impossible for the collection to be modified during foreach loop iteration,
                // since the assets have to be loaded asynchronously!
                foreach (string currentAssetName in assetNames)
                {
                    Action<UnityEngine.Object> onAssetLoadedCallback = delegate(UnityEngine.Object asset)
                    {
                        // The foreach variable is captured fresh on each pass, so each callback
                        // stores its asset under its own name. Names are unique in the set, so Add
                        // never meets a duplicate key.
                        loadedAssetsByAssetName.Add(currentAssetName, asset);
                    };
                    
                    DefaultAsynchronousOperation<UnityEngine.Object> currentCallbacks = new DefaultAsynchronousOperation<UnityEngine.Object>(
                        onAssetLoadedCallback, callbacks);
                    
                    // Each call gets the previous call's handle, so the loads are chained. The
                    // handle from the last call is the one returned.
                    lastCallHandle = assetManager.LoadAsset(currentAssetName, currentCallbacks, lastCallHandle, callOnComplete);
                    // Only the first LoadAsset call gets the completion action; later calls get
                    // null, so the asset manager is handed it exactly once.
                    callOnComplete = null;
                }

                return lastCallHandle;
            }
            else
                throw new InvalidOperationException("Must have assets in order to load them.");
        }
    }
}

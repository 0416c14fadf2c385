using System;
using System.Collections.Generic;
using DallaVo.ManagerBase;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DallaVo.AssetManagement
{
    /// <summary>
    /// Loads assets by name from Resources. Loads are queued on a handle and run in a later Update,
    /// never inside LoadAsset.
    /// </summary>
    public class AssetManager : Manager
    {
        public interface IHandle
        {
        }

        private class Handle : IHandle
        {
            public readonly Queue<Action> loads = new Queue<Action>();
            public Action onComplete;
        }

        private readonly List<Handle> pendingHandles = new List<Handle>();

        /// <summary>
        /// Queues the load on the given handle, or on a new one when it is null, and returns that
        /// handle. Its completion actions run once when it has no load left, unless a load failed.
        /// </summary>
        public IHandle LoadAsset(string assetName, IAsynchronousOperation<Object> callbacks, IHandle handle, Action onComplete)
        {
            Handle loadHandle = (Handle)handle ?? new Handle();
            loadHandle.loads.Enqueue(delegate
            {
                Object asset = Resources.Load<Object>(assetName);
                if (asset != null)
                {
                    callbacks.OnComplete(asset);
                }
                else
                {
                    // Not every asset loaded, so the handle's completion does not run.
                    loadHandle.onComplete = null;
                    callbacks.OnError(new ArgumentException("No asset is named " + assetName, nameof(assetName)));
                }
            });

            if (onComplete != null)
                loadHandle.onComplete += onComplete;
            if (!pendingHandles.Contains(loadHandle))
                pendingHandles.Add(loadHandle);

            return loadHandle;
        }

        private void Update()
        {
            Handle[] handles = pendingHandles.ToArray();
            pendingHandles.Clear();
            foreach (Handle handle in handles)
            {
                while (handle.loads.Count > 0)
                    handle.loads.Dequeue()();

                Action onComplete = handle.onComplete;
                handle.onComplete = null;
                onComplete?.Invoke();
            }
        }
    }
}

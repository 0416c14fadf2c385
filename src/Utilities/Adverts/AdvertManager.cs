/*
 * Base for advert managers. Initialisation asks the subclass to activate a platform, and a
 * callback logs whether activation succeeded. Shutdown deactivates the stored platform.
 */
using System;
using DallaVo.ManagerBase;
using UnityEngine;

namespace DallaVo.Utilities.Adverts
{
    /// <summary>
    /// Activates an ad platform when initialised and deactivates it on shutdown.
    /// </summary>
    public abstract class AdvertManager : Manager
    {
        private IAdvertPlatform advertPlatform;

        protected abstract bool Activate(Action<bool> onActivated, out IAdvertPlatform advertPlatform);
        protected abstract void Deactivate(IAdvertPlatform advertPlatform);

        protected override void OnInitialise()
        {
            base.OnInitialise();
            // Activate's bool result is ignored, and whatever platform it hands back is stored.
            // Success appears only in the callback's log line.
            Activate(activated => Debug.Log(activated ? "Adverts: platform activated" : "Adverts: platform failed to activate"),
                out advertPlatform);
        }

        protected override void OnShutdown()
        {
            base.OnShutdown();
            // Nothing is deactivated when Activate handed back null.
            if (advertPlatform != null)
                Deactivate(advertPlatform);
        }
    }
}

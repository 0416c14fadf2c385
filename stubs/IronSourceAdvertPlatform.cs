// Stand-in for the IronSource ad network: no network here, so it keeps what it is given and lets the
// network's part (the example or a test) deliver a click.
using System;
using System.Collections.Generic;

namespace DallaVo.Utilities.Adverts
{
    public class IronSourceAdvertPlatform : IAdvertPlatform
    {
        public IronSourceAdvertPlatform()
        {
            Current = this;
        }

        /// <summary>
        /// The platform created last, as the network's own SDK is one per app.
        /// </summary>
        public static IronSourceAdvertPlatform Current { get; private set; }

        public event Action<AdType> ClickedEvent;

        public List<string> TestDevices { get; } = new List<string>();
        public string[] Ids { get; private set; }
        public string UserId { get; private set; }

        public void AddTestDevice(AdTestDeviceType testDeviceType, string testDeviceId)
        {
            TestDevices.Add(testDeviceId);
        }

        /// <summary>
        /// Succeeds when given an app key, and reports through onInitialised.
        /// </summary>
        public bool Initialise(AdvertManager advertManager, string appKey, string appSecret, string bannerId,
            string interstitialId, string rewardedId, Action<bool> onInitialised)
        {
            Ids = new[] { appKey, appSecret, bannerId, interstitialId, rewardedId };
            bool initialised = !string.IsNullOrEmpty(appKey);
            onInitialised?.Invoke(initialised);
            return initialised;
        }

        public void SetUserId(string userId)
        {
            UserId = userId;
        }

        /// <summary>
        /// The user clicks an advert of that type.
        /// </summary>
        public void Click(AdType adType)
        {
            ClickedEvent?.Invoke(adType);
        }
    }
}

/*
 * An ad network registers test devices, initialises with keys and ids, takes a user id, and raises
 * ClickedEvent with the type of advert clicked.
 */
using System;

namespace DallaVo.Utilities.Adverts
{
    public enum AdType
    {
        Banner,
        Interstitial,
        Rewarded
    }

    public enum AdTestDeviceType
    {
        AdMob
    }

    /// <summary>
    /// An ad network, as the AdvertManager drives it.
    /// </summary>
    public interface IAdvertPlatform
    {
        event Action<AdType> ClickedEvent;

        void AddTestDevice(AdTestDeviceType testDeviceType, string testDeviceId);
        /// <summary>
        /// Gives its result both as the return value and through onInitialised.
        /// </summary>
        bool Initialise(AdvertManager advertManager, string appKey, string appSecret, string bannerId,
            string interstitialId, string rewardedId, Action<bool> onInitialised);
        void SetUserId(string userId);
    }
}

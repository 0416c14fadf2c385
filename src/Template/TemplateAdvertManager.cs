/*
 * Connects the shared advert base class to an IronSource advert platform. Activate creates the
 * platform, registers the configured AdMob test devices, initialises it with the Android ids and
 * secret from the runtime configuration, and subscribes to its click event only when
 * initialisation succeeds, so clicks are logged to analytics. Deactivate removes that
 * subscription.
 */
using DallaVo.Utilities.Adverts;

namespace Template
{
    public sealed class TemplateAdvertManager : AdvertManager
    {
        // Template
        private TemplateInitialiser TemplateInitialiser
        {
            // The cast throws if the inherited Initialiser is not a TemplateInitialiser, and the
            // properties below depend on it.
            get { return (TemplateInitialiser)Initialiser; }
        }

        private RuntimeConfiguration RuntimeConfiguration
        {
            get { return TemplateInitialiser.RuntimeConfiguration; }
        }

        public TemplateConfiguration TemplateConfiguration
        {
            get { return TemplateConfiguration.GetInstance(); }
        }

        public TemplateAnalyticsManager AnalyticsManager
        {
            get { return TemplateInitialiser.AnalyticsManager; }
        }

        #region Events

        private void AdvertClicked(AdType adType)
        {
            AnalyticsManager.LogAdvertClicked(adType);
        }

        #endregion

        #region AdvertManager Implementation

        protected override bool Activate(System.Action<bool> onActivated, out IAdvertPlatform advertPlatform)
        {
            var result = false;

            advertPlatform = new IronSourceAdvertPlatform();
            if (advertPlatform != null)
            {
                var advertConfiguration = RuntimeConfiguration.AdvertConfiguration;

                foreach (var testDeviceId in TemplateConfiguration.adMobTestDevices)
                {
                    advertPlatform.AddTestDevice(AdTestDeviceType.AdMob, testDeviceId);
                }

                result = advertPlatform.Initialise(this, 
                    advertConfiguration.advertisingIdAndroid,
                    advertConfiguration.advertisingSecretAndroid,
                    advertConfiguration.bannerIdAndroid,
                    advertConfiguration.interstitialIdAndroid,
                    advertConfiguration.rewardedIdAndroid,
                    onActivated);

                // The click handler is attached only when Initialise returns true, but the user id
                // below is set in both cases.
                if (result)
                {
                    advertPlatform.ClickedEvent += AdvertClicked;
                }

                advertPlatform.SetUserId(TemplateInitialiser.DeviceId);
            }

            return result;
        }

        protected override void Deactivate(IAdvertPlatform advertPlatform)
        {
            // This removes the handler attached in Activate; with default event accessors,
            // removing a handler that was never added does nothing.
            advertPlatform.ClickedEvent -= AdvertClicked;
        }

        #endregion
    }
}

using System;
using System.IO;
using DallaVo.Utilities.Adverts;
using Template;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class AdvertTests
{
    [Fact]
    public void InitialiserActivatesThePlatformAndSendsClicksToAnalytics()
    {
        GameObject initialiser = new GameObject("Initialiser");
        string log = Support.Log(() => initialiser.AddComponent<TemplateInitialiser>());
        // It is read after the initialiser wakes, which is when the platform is activated.
        IronSourceAdvertPlatform platform = IronSourceAdvertPlatform.Current;

        Assert.Contains("Adverts: platform activated", log);
        // The ids come from the runtime configuration, in Initialise's parameter order.
        Assert.Equal(new[] { "placeholder-app-key", "placeholder-app-secret", "placeholder-banner-id", "placeholder-interstitial-id", "placeholder-rewarded-id" }, platform.Ids);
        Assert.Equal(new[] { "placeholder-test-device" }, platform.TestDevices);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, platform.UserId);
        Assert.Contains("Analytics: advert clicked: Rewarded", Support.Log(() => platform.Click(AdType.Rewarded)));

        Object.Destroy(initialiser);
        // Once the initialiser is destroyed, clicks are no longer forwarded.
        Assert.Empty(Support.Log(() => platform.Click(AdType.Banner)));
    }

    [Fact]
    public void WithoutAnAppKeyClicksAreNotForwardedButTheUserIdIsSet()
    {
        string settingsPath = Path.Combine(AppContext.BaseDirectory, "Resources", "RuntimeConfiguration.json");
        string settings = File.ReadAllText(settingsPath);
        // Only the app key is blanked, and finally puts the original settings back for other
        // tests.
        File.WriteAllText(settingsPath, settings.Replace("placeholder-app-key", ""));
        string log;
        try
        {
            log = Support.Log(() => new GameObject("Initialiser").AddComponent<TemplateInitialiser>());
        }
        finally
        {
            File.WriteAllText(settingsPath, settings);
        }

        IronSourceAdvertPlatform platform = IronSourceAdvertPlatform.Current;
        Assert.Contains("Adverts: platform failed to activate", log);
        Assert.Empty(Support.Log(() => platform.Click(AdType.Banner)));
        // The user id is set even though activation failed.
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, platform.UserId);
    }
}

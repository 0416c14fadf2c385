using System.Collections.Generic;
using DallaVo.Localisation;
using Xunit;

public class LocalisationTests
{
    private class Converter : ILocalisationConverter
    {
        /// <summary>
        /// Records every key handed to the converter, so a test can count conversions and prove
        /// caching.
        /// </summary>
        public readonly List<string> asked = new List<string>();

        public string ConvertLocalisationText(string key)
        {
            asked.Add(key);
            return "text of " + key;
        }
    }

    private readonly Converter converter = new Converter();

    [Fact]
    public void KeysAreFormattedAndConvertedForTheSupportedLanguages()
    {
        Assert.Equal("loc_play", LocalisationHelper.FormatLocalisationKey("Play"));
        Assert.Equal("loc_Menu_play", LocalisationHelper.FormatLocalisationKey("Menu", "Play"));
        Assert.Equal("text of loc_play", LocalisationHelper.LocaliseKey(converter, "Play"));
        // Clearing the returned collection leaves the supported keys intact, so the getter never
        // exposes a collection a caller can empty.
        LocalisationHelper.SupportedLocalisationKeys.Clear();
        Assert.Contains("zh-hans", LocalisationHelper.SupportedLocalisationKeys);

        LocalisationString title = "loc_title";
        // Only the converter is taken from the argument; the key stays "loc_title".
        title.Initialise(new LocalisationString(converter, "loc_other"));
        string text = title;
        Assert.Equal("text of loc_title", text);
    }

    [Fact]
    public void ValueIsCachedUntilTheKeyChangesAndMarkedWithoutAConverter()
    {
        LocalisationString title = new LocalisationString(converter, "loc_a");
        Assert.Equal("text of loc_a", title.Value);
        Assert.Equal("text of loc_a", title.Value);
        // The second read is served from the cache, so the converter was asked once.
        Assert.Single(converter.asked);
        title.Key = "loc_b";
        Assert.Equal("text of loc_b", title.Value);
        // Copy takes the key from a string without a converter but keeps this one's converter.
        title.Copy(new LocalisationString("loc_c"));
        Assert.Equal("text of loc_c", title.Value);
        Assert.Equal(new[] { "loc_a", "loc_b", "loc_c" }, converter.asked);

        LocalisationString unconverted = new LocalisationString("loc_d");
        // With no converter, Value is the key marked with a leading "*".
        Assert.Equal("*loc_d", unconverted.Value);
        unconverted.Initialise(converter);
        Assert.Equal("text of loc_d", unconverted.Value);
    }
}

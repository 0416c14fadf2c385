/*
 * Builds localisation keys of the form "loc_", then an optional sheet and underscore, then the
 * lowercased key, and resolves them through an ILocalisationConverter. LocalisationString holds a
 * serialised key and converts it lazily, caching the result until the key changes. Implicit
 * conversions let a plain string stand in for a LocalisationString and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DallaVo.Debugging;
using UnityEngine;

namespace DallaVo.Localisation
{
    public static class LocalisationHelper
    {
        public const string Prefix = "loc_";
        
        /// <summary>
        /// Builds a new set on every access. It uses the default case-sensitive comparer, so "EN"
        /// is not found.
        /// </summary>
        public static HashSet<string> SupportedLocalisationKeys => new HashSet<string>()
        {
            // Keys sourced from https://developers.google.com/admin-sdk/directory/v1/languages
            // This may also be incomplete!
            
            "en", // English
            "fr", // French
            "es", // Spanish
            "pt", // Portuguese
            "it", // Italian
            "de", // German
            "zh-hans", // Chinese (PRC, Simplified) - Further reading: BCP-47
            "zh-hant", // Chinese (Taiwan, Traditional) - Further reading: BCP-47
            "zh-hk", // Chinese (Hong Kong SAR, Traditional) - Further reading: BCP-47
            "nl", // Dutch
            "ja", // Japanese
            "ko", // Korean
            "vi", // Vietnamese
            "ru", // Russian
            "sv", // Swedish
            "da", // Danish
            "fi", // Finnish
            "nb", // Norwegian
            "tr", // Turkish
            "el", // Greek
            "id", // Indonesian
            "ms", // Malay
            "th", // Thai
            "hi", // Hindi
            "hu", // Hungarian
            "pl", // Polish
            "cs", // Czech
            "sk", // Slovak
            "uk", // Ukranian
            "hr", // Croatian
            "ca", // Catalan
            "ro", // Romanian
            "he", // Hebrew
            "ar", // Arabic
        };
        
        /// <summary>
        /// Adds the localisation prefix to the given string.
        /// </summary>
        public static string FormatLocalisationKey(string unformattedKey)
        {
            // For example "Title" gives "loc_title".
            return Prefix + unformattedKey.ToLower();
        }
        
        /// <summary>
        /// Adds the localisation prefix to the given string.
        /// </summary>
        public static string FormatLocalisationKey(string sheet, string unformattedKey)
        {
            // Only the key is lowercased, not the sheet: ("Menu", "Play") gives "loc_Menu_play".
            return Prefix + sheet + "_" + unformattedKey.ToLower();
        }

        public static string LocaliseKey(ILocalisationConverter converter, string unformattedKey)
        {
            // The key is lowercased here and again inside FormatLocalisationKey; the second pass
            // changes nothing.
            return converter.ConvertLocalisationText(FormatLocalisationKey(unformattedKey.ToLower()));
        }
    }
    
    [Serializable]
    public class LocalisationString
    {
        [SerializeField] 
        private string localisationKey;
        
        /// <summary>
        /// Not serialised, so after loading, the value is converted again on first access.
        /// </summary>
        [NonSerialized]
        private string localisationValue;

        private ILocalisationConverter converter;
        
        public string Key
        {
            get => localisationKey;
            set
            {
                localisationKey = value;
                // Clearing the cache makes the next Value read convert the new key.
                localisationValue = null;
            }
        }

        public LocalisationString(string initialKey)
        {
            localisationKey = initialKey;
        }

        public LocalisationString(ILocalisationConverter localisationConverter, string initialKey)
        {
            converter = localisationConverter;
            localisationKey = initialKey;
        }
        
        public string Value
        {
            get
            {
                // A null result from the converter is not cached, so it is retried on every read.
                if (localisationValue == null)
                {
                    if (converter != null)
                    {
                        localisationValue = converter.ConvertLocalisationText(localisationKey);
                        return localisationValue;
                    }
                    else if (Application.isPlaying)
                    {
                        // Without a converter at play time, the key is shown marked with an
                        // asterisk and left uncached, so a later Initialise still takes effect.
                        // For example "loc_title" shows "*loc_title". Outside play mode this path
                        // returns null.
                        return "*" + localisationKey;
                    }
                }

                return localisationValue;
            }
        }

        public void Initialise(ILocalisationConverter localisationConverter)
        {   
            converter = localisationConverter;
        }

        public void Initialise(LocalisationString other)
        {
            // Shares the other instance's converter only; the key is kept.
            converter = other.converter;
        }

        public void Copy(LocalisationString other)
        {
            // Goes through the Key setter, so the cached value is cleared; the converter is left
            // unchanged.
            Key = other.localisationKey;
        }
        
        public static implicit operator LocalisationString(string localisationKey)
        {
            // The new instance has no converter until Initialise is called.
            return new LocalisationString(localisationKey);
        }

        public static implicit operator string(LocalisationString localisationString)
        {
            // Reads Value, so its lazy conversion and placeholder rules apply.
            return localisationString.Value;
        }
    }
}

/*
 * Settings classes that JsonUtility fills from JSON text assets. RuntimeConfiguration holds the
 * advert keys and ids, and TemplateConfiguration is a cached single instance that holds the AdMob
 * test device ids.
 */
using System;
using UnityEngine;

namespace Template
{
    [Serializable]
    public class AdvertConfiguration
    {
        public string advertisingIdAndroid;
        public string advertisingSecretAndroid;
        public string bannerIdAndroid;
        public string interstitialIdAndroid;
        public string rewardedIdAndroid;
    }

    /// <summary>
    /// The settings of Resources/RuntimeConfiguration, read at start.
    /// </summary>
    [Serializable]
    public class RuntimeConfiguration
    {
        /// <summary>
        /// SerializeField lets JsonUtility fill this private field, which the read-only property
        /// below exposes.
        /// </summary>
        [SerializeField]
        private AdvertConfiguration advertConfiguration;

        public AdvertConfiguration AdvertConfiguration
        {
            get { return advertConfiguration; }
        }
    }

    /// <summary>
    /// The settings of Resources/TemplateConfiguration, read on first use.
    /// </summary>
    [Serializable]
    public class TemplateConfiguration
    {
        private static TemplateConfiguration instance;

        public string[] adMobTestDevices;

        public static TemplateConfiguration GetInstance()
        {
            // The file is loaded and parsed on the first call only, and later calls return the
            // cached object. If no TextAsset has that name, Resources.Load gives null and .text
            // throws NullReferenceException.
            if (instance == null)
                instance = JsonUtility.FromJson<TemplateConfiguration>(Resources.Load<TextAsset>("TemplateConfiguration").text);

            return instance;
        }
    }
}

/*
 * On Awake the app's initialiser parses the RuntimeConfiguration text asset and then acquires the
 * advert and local notification managers. The configuration is therefore set before either manager
 * is initialised.
 */
using DallaVo.LocalNotifications;
using DallaVo.ManagerBase;
using UnityEngine;

namespace Template
{
    /// <summary>
    /// The start of the app: loads the runtime configuration, then acquires the managers.
    /// </summary>
    public class TemplateInitialiser : Initialiser
    {
        public RuntimeConfiguration RuntimeConfiguration { get; private set; }

        public TemplateAnalyticsManager AnalyticsManager
        {
            // This manager is acquired on first access rather than in Awake, and later reads
            // return the same component.
            get { return AcquireManager<TemplateAnalyticsManager>(); }
        }

        public string DeviceId
        {
            get { return SystemInfo.deviceUniqueIdentifier; }
        }

        private void Awake()
        {
            RuntimeConfiguration = JsonUtility.FromJson<RuntimeConfiguration>(Resources.Load<TextAsset>("RuntimeConfiguration").text);

            AcquireManager<TemplateAdvertManager>();
            AcquireManager<LocalNotificationManager>();
        }
    }
}

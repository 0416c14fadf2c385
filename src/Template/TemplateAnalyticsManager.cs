using DallaVo.ManagerBase;
using DallaVo.Utilities.Adverts;
using UnityEngine;

namespace Template
{
    /// <summary>
    /// No analytics service is here: each event is written to the log.
    /// </summary>
    public class TemplateAnalyticsManager : Manager
    {
        public void LogAdvertClicked(AdType adType)
        {
            Debug.Log("Analytics: advert clicked: " + adType);
        }
    }
}

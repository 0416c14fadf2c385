using DallaVo.NotificationManagement;
using UnityEngine;

namespace DallaVo.ManagerBase
{
    /// <summary>
    /// A service that lives beside its Initialiser, which creates it, initialises it and shuts it
    /// down.
    /// </summary>
    public abstract class Manager : MonoBehaviour
    {
        public Initialiser Initialiser { get; private set; }

        internal void Initialise(Initialiser initialiser)
        {
            Initialiser = initialiser;
            OnInitialise();
        }

        internal void Shutdown()
        {
            OnShutdown();
        }

        protected virtual void OnInitialise()
        {
        }

        protected virtual void OnShutdown()
        {
        }

        public void Trigger(BaseNotification notification)
        {
            BaseNotification.Trigger(notification);
        }
    }
}

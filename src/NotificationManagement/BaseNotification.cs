/*
 * A static event bus keyed by type. Listeners register for one notification type, and Trigger
 * calls those registered for the notification's exact runtime type.
 */
using System;
using System.Collections.Generic;

namespace DallaVo.NotificationManagement
{
    public abstract class BaseNotification
    {
        private static readonly Dictionary<Type, Action<BaseNotification>> listenersByType = new Dictionary<Type, Action<BaseNotification>>();

        public static void AddListener<T>(Action<T> listener) where T : BaseNotification
        {
            listenersByType.TryGetValue(typeof(T), out Action<BaseNotification> listeners);
            // For a new type TryGetValue gives null, and null plus a delegate is that delegate.
            // Each call adds one more wrapper, even for a listener already added.
            listenersByType[typeof(T)] = listeners + (notification => listener((T)notification));
        }

        /// <summary>
        /// Hands the notification to the listeners of its type.
        /// </summary>
        internal static void Trigger(BaseNotification notification)
        {
            // Only the exact type matches, so listeners of a base type do not hear a subclass's
            // notification.
            if (listenersByType.TryGetValue(notification.GetType(), out Action<BaseNotification> listeners))
                listeners(notification);
        }
    }
}

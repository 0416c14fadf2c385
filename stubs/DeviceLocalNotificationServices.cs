// Stand-in for the device's local notification service: no device here, so it keeps the scheduled
// notifications in memory, reports a permission state that the device's part (the example or a test)
// sets, and lets that part open a scheduled notification.
using System;
using System.Collections.Generic;

namespace DallaVo.LocalNotifications
{
    public class DeviceLocalNotificationServices : ILocalNotificationServices
    {
        public static NotificationsEnabledState permission = NotificationsEnabledState.Enabled;

        private readonly Dictionary<int, LocalNotification> scheduled = new Dictionary<int, LocalNotification>();
        private LocalNotificationManager manager;

        /// <summary>
        /// The service the manager last initialised.
        /// </summary>
        public static DeviceLocalNotificationServices Current { get; private set; }

        public NotificationsEnabledState NotificationsEnabled => permission;
        public IReadOnlyDictionary<int, LocalNotification> Scheduled => scheduled;
        public bool IsRunning => manager != null;

        public void Initialise(LocalNotificationManager manager, Action onRebootActionIfNecessary)
        {
            this.manager = manager;
            Current = this;
            onRebootActionIfNecessary();
        }

        public void Shutdown()
        {
            manager = null;
        }

        public void ScheduleLocalNotification(LocalNotification notification)
        {
            scheduled[notification.id] = notification;
        }

        public void CancelLocalNotification(int id)
        {
            scheduled.Remove(id);
        }

        public void CancelAllLocalNotifications()
        {
            scheduled.Clear();
        }

        /// <summary>
        /// The user opens a scheduled notification.
        /// </summary>
        public void Open(int id)
        {
            manager?.Trigger(new NotificationLocalNotificationOpened(scheduled[id].title));
        }
    }
}

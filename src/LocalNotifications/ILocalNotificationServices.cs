/*
 * The contract between the notification manager and a platform service. The manager initialises
 * and shuts down the service, schedules and cancels notifications by id, and reads whether
 * notifications are allowed.
 */
using System;

namespace DallaVo.LocalNotifications
{
    public enum NotificationsEnabledState
    {
        /// <summary>
        /// Unknown is first, so it is the enum's default value, 0.
        /// </summary>
        Unknown,
        Enabled,
        Disabled
    }

    public class LocalNotification
    {
        /// <summary>
        /// Cancelling selects a notification by this id.
        /// </summary>
        public int id;
        public string title;

        public LocalNotification(int id, string title)
        {
            this.id = id;
            this.title = title;
        }
    }

    /// <summary>
    /// A platform's local notification service; LocalNotificationManager finds the one
    /// implementation in this assembly.
    /// </summary>
    public interface ILocalNotificationServices
    {
        NotificationsEnabledState NotificationsEnabled { get; }

        void Initialise(LocalNotificationManager manager, Action onRebootActionIfNecessary);
        void Shutdown();
        void ScheduleLocalNotification(LocalNotification notification);
        void CancelLocalNotification(int id);
        void CancelAllLocalNotifications();
    }
}

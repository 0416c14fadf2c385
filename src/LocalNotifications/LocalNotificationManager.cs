/*
 * Connects the game to the platform's local notification service. On initialise it uses reflection
 * to find the one concrete ILocalNotificationServices type in that interface's assembly, creates
 * it, and gives it a callback. The callback compares the service's current notifications-enabled
 * state with the last state saved in PlayerPrefs. It triggers a status-changed notification on the
 * first run ever and whenever that state changes. Schedule and cancel calls are forwarded to the
 * service only once it exists and registration has finished, and are dropped otherwise.
 */
using System;
using System.Collections.Generic;
using DallaVo.Helper;
using DallaVo.Timing;
using DallaVo.NotificationManagement;
using UnityEngine;
using Manager = DallaVo.ManagerBase.Manager;

namespace DallaVo.LocalNotifications
{
    public class NotificationLocalNotificationOpened : BaseNotification
    {
        public string title;

        public NotificationLocalNotificationOpened(string title)
        {
            this.title = title;
        }
    }

    public class NotificationLocalNotificationScheduled : BaseNotification
    {
        public string title;

        public NotificationLocalNotificationScheduled(string title)
        {
            this.title = title;
        }
    }

    public class NotificationLocalNotificationsEnabledStatusChanged : BaseNotification
    {
        /// <summary>
        /// The enabled state read from the service when the change was detected.
        /// </summary>
        public readonly NotificationsEnabledState NewStatus;
        /// <summary>
        /// True only on the very first run, when no earlier state had been saved.
        /// </summary>
        public readonly bool IsRegisteringForServiceForFirstTime;

        public NotificationLocalNotificationsEnabledStatusChanged(NotificationsEnabledState newStatus,
            bool isRegisteringForServiceForFirstTime)
        {
            NewStatus = newStatus;
            IsRegisteringForServiceForFirstTime = isRegisteringForServiceForFirstTime;
        }
    }

    public class LocalNotificationManager : Manager
    {
        private TimingManager timingManager;
        public TimingManager TimingManager => timingManager;

        private const string HasInitialisedInThePastPrefsKey = "HasInitialisedSomeTimePrefsKey";

        /// <summary>
        /// Stored in PlayerPrefs and saved right away, so the first-run flag persists across
        /// launches.
        /// </summary>
        private bool HasInitialisedInThePast
        {
            get => PlayerPrefsHelper.GetBoolValue(HasInitialisedInThePastPrefsKey);
            set
            {
                PlayerPrefsHelper.SetBoolValue(HasInitialisedInThePastPrefsKey, value);
                UnityEngine.PlayerPrefs.Save();
            }
        }

        private const string LastRecordedNotificationsEnabledStatePrefsKey = "LastRecordedNotificationsEnabledStatePrefsKey";

        private NotificationsEnabledState LastRecordedNotificationsEnabledState
        {
            get
            {
                // Before any state has been saved this returns the enum value 0.
                return (NotificationsEnabledState)UnityEngine.PlayerPrefs.GetInt(LastRecordedNotificationsEnabledStatePrefsKey, 0);
            }
            set
            {
                UnityEngine.PlayerPrefs.SetInt(LastRecordedNotificationsEnabledStatePrefsKey, (int) value);
                UnityEngine.PlayerPrefs.Save();
            }
        }

        protected ILocalNotificationServices localNotificationServices;
        protected bool hasFullyInitialised;

        protected override void OnInitialise()
        {
            base.OnInitialise();

            // Acquired before registering so TimingManager is available to the service during its
            // Initialise.
            timingManager = Initialiser.AcquireManager<TimingManager>();

            RegisterForNotifications();
        }

        protected override void OnShutdown()
        {
            base.OnShutdown();

            if(localNotificationServices != null)
                localNotificationServices.Shutdown();
        }

        public void RegisterForNotifications()
        {
            // Guards against registering twice; if no implementation is found, the flag stays
            // false and a later call scans again.
            if (!hasFullyInitialised)
            {
                // Find all local notification services
                List<ILocalNotificationServices> localNotifiers = new List<ILocalNotificationServices>();
                // Scans only the assembly that declares the interface. Interfaces count as
                // abstract, so the interface itself is skipped. Activator.CreateInstance needs a
                // public parameterless constructor on each match.
                foreach (Type type in typeof (ILocalNotificationServices).Assembly.GetTypes())
                {
                    if (typeof (ILocalNotificationServices).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        localNotifiers.Add((ILocalNotificationServices) Activator.CreateInstance(type));
                    }
                }

                // Disable local notifications
                if (localNotifiers.Count == 0)
                    return;

                // Initialise local notification as generally checking for reboots etc.
                if (localNotifiers.Count > 0)
                {
                    // The lambda reads localNotificationServices when it runs; that field is
                    // assigned before Initialise receives the callback.
                    Action onRebootActionIfNecessary = () =>
                    {
                        // On the first run ever the current state is reported as first-time
                        // registration and saved as the baseline.
                        if (!HasInitialisedInThePast)
                        {
                            Trigger(new NotificationLocalNotificationsEnabledStatusChanged(localNotificationServices.NotificationsEnabled, isRegisteringForServiceForFirstTime: true));

                            LastRecordedNotificationsEnabledState = localNotificationServices.NotificationsEnabled;

                            HasInitialisedInThePast = true;
                        }
                        else
                        {
                            // After that, a notification is sent only when the state differs from
                            // the saved one, and the new state becomes the baseline.
                            if (localNotificationServices.NotificationsEnabled != LastRecordedNotificationsEnabledState)
                            {
                                Trigger(new NotificationLocalNotificationsEnabledStatusChanged(localNotificationServices.NotificationsEnabled, isRegisteringForServiceForFirstTime: false));

                                LastRecordedNotificationsEnabledState = localNotificationServices.NotificationsEnabled;
                            }
                        }
                    };

                    // The first type found is used.
                    localNotificationServices = localNotifiers[0];
                    localNotificationServices.Initialise(this, onRebootActionIfNecessary);

                    // This check runs after that first service has been initialised, so the throw
                    // leaves hasFullyInitialised false.
                    if (localNotifiers.Count > 1)
                        throw new ApplicationException("More than one implementation of ILocalNotificationServices found. Only one implementation of ILocalNotificationServices should be available per platform");
                }

                hasFullyInitialised = true;
            }
        }

        // Scheduling and canceling

        public void ScheduleNotification(LocalNotification notification)
        {
            // Calls are silently ignored when no service was found.
            if (localNotificationServices == null)
                return;

            if (hasFullyInitialised)
            {
                // Listeners hear about the schedule before the service receives it.
                Trigger(new NotificationLocalNotificationScheduled(notification.title));

                localNotificationServices.ScheduleLocalNotification(notification);
            }
        }

        public void CancelNotification(int notificationId)
        {
            if (localNotificationServices == null)
                return;

            if (hasFullyInitialised)
            {
                // The id is passed unchanged to the service.
                localNotificationServices.CancelLocalNotification(notificationId);
            }
        }

        public void CancelAllNotifications()
        {
            if (localNotificationServices == null)
                return;

            if (hasFullyInitialised)
            {
                localNotificationServices.CancelAllLocalNotifications();
            }
        }
    }
}

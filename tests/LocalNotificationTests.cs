using System.Collections.Generic;
using System.Linq;
using DallaVo.LocalNotifications;
using DallaVo.NotificationManagement;
using Template;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LocalNotificationTests
{
    [Fact]
    public void ManagerReachesTheDeviceServiceThroughTheInitialiser()
    {
        // Clearing PlayerPrefs makes this the first registration.
        PlayerPrefs.DeleteAll();
        DeviceLocalNotificationServices.permission = NotificationsEnabledState.Enabled;
        List<BaseNotification> heard = new List<BaseNotification>();
        BaseNotification.AddListener<NotificationLocalNotificationsEnabledStatusChanged>(heard.Add);
        BaseNotification.AddListener<NotificationLocalNotificationScheduled>(heard.Add);
        BaseNotification.AddListener<NotificationLocalNotificationOpened>(heard.Add);

        GameObject initialiser = new GameObject("Initialiser");
        LocalNotificationManager manager = initialiser.AddComponent<TemplateInitialiser>().AcquireManager<LocalNotificationManager>();
        DeviceLocalNotificationServices device = DeviceLocalNotificationServices.Current;
        // Initialising reports the enabled state once, before any scheduling.
        NotificationLocalNotificationsEnabledStatusChanged status = Assert.IsType<NotificationLocalNotificationsEnabledStatusChanged>(Assert.Single(heard));
        Assert.Equal(NotificationsEnabledState.Enabled, status.NewStatus);
        Assert.True(status.IsRegisteringForServiceForFirstTime);

        manager.ScheduleNotification(new LocalNotification(1, "Gold"));
        manager.ScheduleNotification(new LocalNotification(2, "Gems"));
        // Index 0 is the status change, so index 1 is the first scheduled notification.
        Assert.Equal("Gold", Assert.IsType<NotificationLocalNotificationScheduled>(heard[1]).title);
        Assert.Equal(new[] { 1, 2 }, device.Scheduled.Keys.OrderBy(id => id));
        // Opening on the device raises the opened notification with its title.
        device.Open(2);
        Assert.Equal("Gems", Assert.IsType<NotificationLocalNotificationOpened>(heard.Last()).title);

        manager.CancelNotification(1);
        Assert.Equal(new[] { 2 }, device.Scheduled.Keys);
        manager.CancelAllNotifications();
        Assert.Empty(device.Scheduled);

        Object.Destroy(initialiser);
        // Destroying the initialiser shuts the device service down.
        Assert.False(device.IsRunning);
    }

    [Fact]
    public void EnabledStateIsRaisedTheFirstTimeThenOnlyWhenItChanges()
    {
        PlayerPrefs.DeleteAll();
        List<NotificationLocalNotificationsEnabledStatusChanged> heard = new List<NotificationLocalNotificationsEnabledStatusChanged>();
        BaseNotification.AddListener<NotificationLocalNotificationsEnabledStatusChanged>(heard.Add);

        // The second Disabled is no change, so nothing is raised for it. Only the very first
        // report is marked as first time.
        foreach (NotificationsEnabledState permission in new[] { NotificationsEnabledState.Disabled, NotificationsEnabledState.Disabled, NotificationsEnabledState.Enabled })
        {
            DeviceLocalNotificationServices.permission = permission;
            // Each initialiser is destroyed right away, so one runs at a time while the state
            // carries over.
            Object.Destroy(new GameObject("Initialiser").AddComponent<TemplateInitialiser>().gameObject);
        }

        Assert.Equal(new[] { (NotificationsEnabledState.Disabled, true), (NotificationsEnabledState.Enabled, false) },
            heard.Select(status => (status.NewStatus, status.IsRegisteringForServiceForFirstTime)));
    }
}

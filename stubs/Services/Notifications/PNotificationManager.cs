// Stand-in for the device's local notification scheduler (not rebuilt): keeps the pending notification per ID and logs it; nothing fires.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using UnityEngine;

public class PNotificationManager
{
    public static readonly PNotificationManager Instance = new PNotificationManager();

    private readonly Dictionary<int, PLocalNotification> pending = new Dictionary<int, PLocalNotification>();

    private PNotificationManager()
    {
        Pending = new ReadOnlyDictionary<int, PLocalNotification>(pending);
    }

    // The scheduled notifications by ID; a later one with the same ID replaced the earlier.
    public IReadOnlyDictionary<int, PLocalNotification> Pending { get; private set; }

    public void SetPendingNotification(PLocalNotification notification)
    {
        pending[notification.ID] = notification;
        Debug.Log("[notification] #" + notification.ID + " at "
            + notification.FireDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
            + " : " + notification.Title + " - " + notification.Message);
    }
}

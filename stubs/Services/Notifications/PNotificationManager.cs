// Stand-in for the device's local notification scheduler (not rebuilt): logs each reminder it is asked to schedule; nothing fires.
using System.Globalization;
using UnityEngine;

public class PNotificationManager
{
    public static readonly PNotificationManager Instance = new PNotificationManager();

    private PNotificationManager()
    {
    }

    public void SetPendingNotification(PLocalNotification notification)
    {
        Debug.Log("[notification] #" + notification.ID + " at "
            + notification.FireDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
            + " : " + notification.Title + " - " + notification.Message);
    }
}

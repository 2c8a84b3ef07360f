// Stand-in for the device's local notification (not rebuilt): what a reminder would show, and when.
using System;

public class PLocalNotification
{
    public string Title { get; set; }
    public string Message { get; set; }
    public DateTime FireDate { get; set; }
    public int ID { get; set; }
}

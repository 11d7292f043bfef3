// Stand-in for the Android local-notification plug-in (LocalNotification, global namespace): the device's notification
// service; scheduled notifications are kept in Scheduled (delay in seconds) so the start and the tests can see them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public enum NotificationExecuteMode { Inexact, Exact, ExactAndAllowWhileIdle }

    public static readonly List<(int Id, double Delay, string Title, string Message)> Scheduled = new List<(int, double, string, string)>();

    public static void SendNotification(int id, TimeSpan delay, string title, string message) => Add(id, delay.TotalSeconds, title, message);

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound = true,
        bool vibrate = true, bool lights = true, string bigIcon = "", NotificationExecuteMode executeMode = NotificationExecuteMode.Inexact)
        => Add(id, delay, title, message);

    public static void CancelNotification(int id) => Scheduled.RemoveAll(n => n.Id == id);

    // A notification with the same id replaces the previous one, as on the device.
    static void Add(int id, double delay, string title, string message)
    {
        CancelNotification(id);
        Scheduled.Add((id, delay, title, message));
    }
}

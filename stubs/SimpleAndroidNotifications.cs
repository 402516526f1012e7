// Stand-in for the Android notification plug-in (Assets.SimpleAndroidNotifications): there is no
// device, so its scheduler is this list of pending notifications.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon { Bell }

	public class NotificationParams
	{
		public int Id;
		public TimeSpan Delay;
		public string Title, Message, Ticker, LargeIcon;
		public bool Sound, Vibrate;
		public NotificationIcon SmallIcon;
		public Color SmallIconColor;
	}

	public static class NotificationManager
	{
		public static readonly List<NotificationParams> Pending = new List<NotificationParams>();

		public static void SendCustom(NotificationParams notificationParams)
		{
			Pending.Add(notificationParams);
			Engine.Write("notification in " + notificationParams.Delay.TotalHours + " h: " + notificationParams.Message);
		}

		public static void CancelAll() => Pending.Clear();
	}
}

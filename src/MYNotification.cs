/*
 * On start, cancels all pending notifications and schedules five new ones, half a second apart, at
 * 24, 48, 72, 96 and 120 hours ahead. Their messages rotate through three texts. The rotation
 * index is kept in PlayerPrefs, so it continues across launches.
 */
using UnityEngine;
using System.Collections;
using Assets.SimpleAndroidNotifications;

public class MYNotification : MonoBehaviour {
	
		string[] messages = new string[3];
		// How many hours from now to show notification
		int hours = 24;
	// Use this for initialization
	void Start () {
		
		
			messages[0]= "Hey, you have not played Stick Man Hero for a while, why you don’t check it out!";
			messages[1]= "Your hero needs you, be there for him!";
			messages[2]= "Hello there, let’s cross some bridges together";
			
			NotificationManager.CancelAll ();
		
			StartCoroutine (SendNotifications ());
	}
	
	
	
	
	public IEnumerator SendNotifications ()
	{
		for (int i = 0; i < 5; i++) {


				// The index is reset once it reaches 3, which keeps messages[index] in range. A
				// stored 2 sends message 2 and becomes 3; the next pass resets it to 0.
				if (PlayerPrefs.GetInt ("notificaiton") == 3) {
					PlayerPrefs.SetInt ("notificaiton", 0);
				}
				NotificationParams notificationParams = new NotificationParams
			{
				Id = UnityEngine.Random.Range(0, int.MaxValue),
				Delay = System.TimeSpan.FromHours(hours),
				Title = "Stick Man Hero",
				Message = messages[PlayerPrefs.GetInt("notificaiton")],
				Ticker = "Ticker",
				Sound = true,
				Vibrate = true,
				SmallIcon = NotificationIcon.Bell,
				SmallIconColor = new Color(0, 0.5f, 0),
				LargeIcon = "app_icon"
			};
				PlayerPrefs.SetInt("notificaiton",PlayerPrefs.GetInt("notificaiton")+1);
				NotificationManager.SendCustom (notificationParams);
				
				// Each later notification lands one day after the previous one.
				hours+=24;
				yield return new WaitForSeconds (.5f);
		}
	}

}

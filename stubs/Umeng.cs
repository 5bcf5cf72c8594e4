/*
 * Stand-in for the Umeng analytics SDK: each call is recorded and printed, nothing is sent.
 */
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		public static void Event(string eventId) => PlayerLoop.Print("umeng: event " + eventId);
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) => PlayerLoop.Print("umeng: start " + appKey + " " + channelId);
		public static void SetLogEnabled(bool value) => PlayerLoop.Print("umeng: log " + value);
		public static void onPause() => PlayerLoop.Print("umeng: pause");
		public static void onResume() => PlayerLoop.Print("umeng: resume");
		public static void onKillProcess() => PlayerLoop.Print("umeng: kill process");
	}

	public class GA : Analytics
	{
		public static void StartLevel(string level) => PlayerLoop.Print("umeng: start level " + level);
		public static void FinishLevel(string level) => PlayerLoop.Print("umeng: finish level " + level);
	}
}

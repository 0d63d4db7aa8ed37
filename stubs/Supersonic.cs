// Ad stand-in for the Supersonic agent: there is no ad network here. A rewarded video is available
// while the last initRewardedVideo had a non-empty app key and user id; showing one writes a line.
using System;

namespace Supersonic
{
	public static class Agent
	{
		static bool available;

		public static void start() { }
		public static void initRewardedVideo(string appKey, string userId) => available = appKey != string.Empty && userId != string.Empty;
		public static bool isRewardedVideoAvailable() => available;
		public static void showRewardedVideo() => Console.WriteLine("rewarded video shown");
	}
}

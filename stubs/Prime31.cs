// Stand-in for Prime31's Play Game Services and Chartboost plugins: only what src/ calls. Sign-in
// always succeeds, scores and achievements are kept in memory, and what would be shown is logged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31 {
	public enum GPGToastPlacement {
		Top
	}

	public static class PlayGameServices {
		static bool signedIn;
		static Dictionary<string, long> scores = new Dictionary<string, long>();
		static List<string> achievements = new List<string>();

		public static void attemptSilentAuthentication() {
			signedIn = true;
		}

		public static bool isSignedIn() {
			return signedIn;
		}

		public static void setToastSettings(GPGToastPlacement placement) {
		}

		public static void setWelcomeBackToastSettings(GPGToastPlacement placement, int offset) {
		}

		public static void setAchievementToastSettings(GPGToastPlacement placement, int offset) {
		}

		public static void reloadAchievementAndLeaderboardData() {
		}

		public static void getLocalPlayerInfo() {
		}

		// Keeps the best score of each board.
		public static void submitScore(string leaderboardId, long score, string tag) {
			long best;
			if (!scores.TryGetValue(leaderboardId, out best) || score > best)
				scores[leaderboardId] = score;
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) {
			if (!achievements.Contains(achievementId))
				achievements.Add(achievementId);
		}

		public static void showLeaderboards() {
			Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
		}

		public static void showAchievements() {
			Debug.Log("Achievements: " + string.Join(", ", achievements));
		}
	}

	public static class ChartboostAndroid {
		static HashSet<string> cached = new HashSet<string>();

		public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) {
		}

		public static void setImpressionsUseActivities(bool useActivities) {
		}

		public static void cacheInterstitial(string location) {
			cached.Add(location);
		}

		public static bool hasCachedInterstitial(string location) {
			return cached.Contains(location);
		}

		public static void showInterstitial(string location) {
			// The finish event fires right here, straight after the log line, as if the ad were
			// closed at once. The real plugin raises it only when the player dismisses the shown
			// ad.
			Debug.Log("Chartboost: interstitial shown at " + location + (cached.Remove(location) ? "" : ", not cached"));
			ChartboostAndroidManager.Finish(location);
		}
	}

	public static class ChartboostAndroidManager {
		public static event Action<string, string> didFinishInterstitialEvent;

		internal static void Finish(string location) {
			if (didFinishInterstitialEvent != null)
				didFinishInterstitialEvent(location, "closed");
		}
	}
}

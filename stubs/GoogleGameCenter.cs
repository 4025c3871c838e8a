// Plain stand-in for the Java side of the Play Games sign-in service, which GooglePlayCenterWrapper
// reaches through AndroidJavaClass: no account or server is reached; it keeps what the service keeps
// on this machine and reports sign-in by sending a message to the handler object, as the plug-in does.
using System.Collections.Generic;
using UnityEngine;

namespace com.sdk.unity.google.gamecenter
{
	public class GoogleGameCenter
	{
		static GoogleGameCenter service;
		string callbackHandler;
		bool signedIn;
		List<string> achievements = new List<string>();
		Dictionary<string, int> bestScores = new Dictionary<string, int>();

		public static GoogleGameCenter instance()
		{
			if (service == null)
				service = new GoogleGameCenter();
			return service;
		}

		public void SetCallbackHandlerName(string name)
		{
			callbackHandler = name;
		}

		public void beginSignIn()
		{
			signedIn = true;
			GameObject.Find(callbackHandler).SendMessage("onSignInSucceededEventListener");
		}

		public bool isSignedIn()
		{
			return signedIn;
		}

		public void UnlockAchievement(string achievementId)
		{
			if (!achievements.Contains(achievementId))
				achievements.Add(achievementId);
		}

		public void SubmitScore(string leaderboardId, int score)
		{
			if (!bestScores.ContainsKey(leaderboardId) || score > bestScores[leaderboardId])
				bestScores[leaderboardId] = score;
		}

		public void ShowAchievements()
		{
			Debug.Log("Achievements unlocked: " + string.Join(", ", achievements.ToArray()));
		}

		public void ShowScore(string leaderboardId)
		{
			int best;
			Debug.Log("Leaderboard " + leaderboardId + ": " + (bestScores.TryGetValue(leaderboardId, out best) ? "best score " + best : "no score"));
		}
	}
}

/*
 * Bridges Unity to an Android Java game-services class through AndroidJavaClass and
 * AndroidJavaObject. Start records this GameObject's name and calls Instance. On Android, Instance
 * fetches the Java singleton and passes that name on as the callback handler, so the Java side can
 * message the three EventListener methods, which re-raise the messages as static C# events. The
 * static platform methods forward sign-in, achievement, leaderboard and score calls to the same
 * Java object, so Instance must have run first.
 */
using UnityEngine;
using System.Collections;

using System;

         public class GooglePlayCenterWrapper: MonoBehaviour {
	public static ArrayList achievementList;
	public static string app_id = "YOUR_APP_ID";


	public static AndroidJavaObject googlePlayObject;
	public static AndroidJavaClass googlePlayClass; 

	public static string leaderboard_kill_board = "YOUR_LEADERBOARD_ID";
	/// <summary>
	/// Filled from this GameObject's name in Start, before Instance hands it to Java.
	/// </summary>
	public static string callbackName = string.Empty;

	public static event Action onSignInSucceededEvent;
	public static event Action onSignInFailedEvent;
	public static event Action hasSignInErrorEvent;

	void Start () {
		callbackName = this.transform.name;
		achievementList= new ArrayList ();
		Debug.Log ("GooglePlayeCenter Wrapper  ");
		Instance ();
	}


	public static void Instance(){
		if (Application.platform == RuntimePlatform.Android) {
			// Created only on Android; on other platforms googlePlayObject stays null.
			googlePlayClass = new AndroidJavaClass ("com.sdk.unity.google.gamecenter.GoogleGameCenter");	
			googlePlayObject = googlePlayClass.CallStatic<AndroidJavaObject> ("instance");
			SetCallbackHandler(callbackName);
		}
		Debug.Log ("*** Unity : GooglePlayCenter Initializing () ");

	}

	public static void SetCallbackHandler(string handlerName){
		googlePlayObject.Call ("SetCallbackHandlerName",handlerName);
	}



	/// <summary>
	/// Public so the Java side can invoke it by name on this GameObject. The null check skips
	/// raising the event when it has no subscribers.
	/// </summary>
	public void onSignInSucceededEventListener(){
		Debug.Log (" *** Unity :  Google Sign-In Successfull");
		if (onSignInSucceededEvent != null)
			onSignInSucceededEvent ();
	}

	public void onSignInFailedEventListener(){
		Debug.Log (" *** Unity :  Google Sign-In Failed");
		if (onSignInFailedEvent != null)
			onSignInFailedEvent ();
	}

	public void hasSignInErrorEventListener(){
		Debug.Log (" *** Unity :  Has Sign In Failed Event Listener");
		if (hasSignInErrorEvent != null)
			hasSignInErrorEvent ();
	}

	#region GameCenter Platform Interface	
	public static bool isSignedIn(){
		return googlePlayObject.Call<bool> ("isSignedIn");
	}

	public static void beginSignIn(){
		// The platform test comes first, so short-circuiting keeps the isSignedIn Java call off
		// other platforms.
		if (Application.platform == RuntimePlatform.Android && !isSignedIn ()) {
			googlePlayObject.Call("beginSignIn");	
		}
	}

	public static void showAcievements(){
		if (Application.platform == RuntimePlatform.Android) {
			googlePlayObject.Call("ShowAchievements");	
		}
	}

	public static void showLeaderboard(string leaderboardId){
		if (Application.platform == RuntimePlatform.Android) {
			googlePlayObject.Call ("ShowScore", leaderboardId);	
		}
	}

	public static void unlockAchievement(string achievementId){
		if (Application.platform == RuntimePlatform.Android) {

			googlePlayObject.Call("UnlockAchievement",achievementId);	
		}
	}

	/// <summary>
	/// Passes the leaderboard id and the int score on to the Java SubmitScore method.
	/// </summary>
	public static void SubmitScore(string leaderBoardId,int score){
		if (Application.platform == RuntimePlatform.Android) {
			googlePlayObject.Call("SubmitScore",leaderBoardId,score);		
		}
	}

	#endregion


}

using UnityEngine;

#if UNITY_ANDROID
using GooglePlayGames;
#endif

public class LeaderboardAchievement : MonoBehaviour
{
		public string level1ClearedAID;
		public string level2ClearedAID;
		public string level3ClearedAID;
		public string level4ClearedAID;
		public string level5ClearedAID;
		public string level6ClearedAID;
		public string level7ClearedAID;
		public string level8ClearedAID;
		public string level9ClearedAID;
		public string level10ClearedAID;

		public string HeadShotsLID;

		public GUIStyle leaderBoardButton;
		public GUIStyle achievementButton;

		[HideInInspector]
		public bool mainScreen;

		void Start ()
		{
				#if UNITY_ANDROID
				PlayGamesPlatform.Activate();
				PlayGamesPlatform.DebugLogEnabled = true;
		#endif

				mainScreen = true;

				if (PlayerPrefs.GetInt ("OnceOnly") == 0) {
						Social.localUser.Authenticate (delegate(bool success) {
						});
						PlayerPrefs.SetInt ("OnceOnly", 1);
				}
				PlayerPrefs.SetInt ("PostScore", 1);
		}
	
		void OnGUI ()
		{
				GUI.depth = -2;

				if (Social.localUser.authenticated) {
						if (PlayerPrefs.GetString ("UnlockedLevel2") == "TRUE" && PlayerPrefs.GetString ("Level1") == string.Empty) {
								Social.ReportProgress (level1ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level1", "done");
						}
			
						if (PlayerPrefs.GetString ("UnlockedLevel3") == "TRUE" && PlayerPrefs.GetString ("Level2") == string.Empty) {
								Social.ReportProgress (level2ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level2", "done");
						}

						if (PlayerPrefs.GetString ("UnlockedLevel4") == "TRUE" && PlayerPrefs.GetString ("Level3") == string.Empty) {
								Social.ReportProgress (level3ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level3", "done");
						}

						if (PlayerPrefs.GetString ("UnlockedLevel5") == "TRUE" && PlayerPrefs.GetString ("Level4") == string.Empty) {
								Social.ReportProgress (level4ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level4", "done");
						}

						if (PlayerPrefs.GetString ("UnlockedLevel6") == "TRUE" && PlayerPrefs.GetString ("Level5") == string.Empty) {
								Social.ReportProgress (level5ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level5", "done");
						}

						if (PlayerPrefs.GetString ("UnlockedLevel7") == "TRUE" && PlayerPrefs.GetString ("Level6") == string.Empty) {
								Social.ReportProgress (level6ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level6", "done");
						}

						if (PlayerPrefs.GetString ("UnlockedLevel8") == "TRUE" && PlayerPrefs.GetString ("Level7") == string.Empty) {
								Social.ReportProgress (level7ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level7", "done");
						}

						if (PlayerPrefs.GetString ("UnlockedLevel9") == "TRUE" && PlayerPrefs.GetString ("Level8") == string.Empty) {
								Social.ReportProgress (level8ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level8", "done");
						}

						if (PlayerPrefs.GetString ("UnlockedLevel10") == "TRUE" && PlayerPrefs.GetString ("Level9") == string.Empty) {
								Social.ReportProgress (level9ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level9", "done");
						}

						if (PlayerPrefs.GetString ("GAMECOMPLETE") == "TRUE" && PlayerPrefs.GetString ("Level10") == string.Empty) {
								Social.ReportProgress (level10ClearedAID,
						                      		100, delegate(bool success) {
						                      		});
								PlayerPrefs.SetString ("Level10", "done");
						}
				}

				if (mainScreen && GUI.Button (new Rect(Screen.width*0.025f, Screen.height*0.8f,Screen.width*0.05f,Screen.width*0.05f), string.Empty, achievementButton)) {
						if (!Social.localUser.authenticated) {
							Social.localUser.Authenticate (delegate(bool success) {
								if (success)
									Social.ShowAchievementsUI ();
							});
						} else
							Social.ShowAchievementsUI ();

				}

				if (PlayerPrefs.GetInt ("PostScore") == 1 && Social.localUser.authenticated) {
						PlayerPrefs.SetInt ("PostScore", 0);
						Social.ReportScore (PlayerPrefs.GetInt ("HeadShots"), HeadShotsLID, delegate(bool success) {
						});
				}

				if (mainScreen && GUI.Button (new Rect(Screen.width*0.025f, Screen.height*0.7f,Screen.width*0.05f,Screen.width*0.05f), string.Empty, leaderBoardButton)) {
						if (!Social.localUser.authenticated) {
							Social.localUser.Authenticate (delegate(bool success) {
								if (success)
									Social.ShowLeaderboardUI ();
							});
						} else
							Social.ShowLeaderboardUI ();
				}
		}
}

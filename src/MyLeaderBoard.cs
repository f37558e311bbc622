/*
 * Connects to Google Play games services when the scene starts, and pushes locally stored progress
 * to it whenever the leaderboard or achievements screen is opened. Start registers the connection
 * and manager listeners before calling connect. A player connection then triggers loading of
 * achievements and leaderboards, whose handlers unregister themselves and then log or check the
 * results. SubmitScores is the only method that reads the saved cash and achievement flags, and it
 * clears each flag it reports.
 */
using UnityEngine;

public class MyLeaderBoard : MonoBehaviour {
	
	/// <summary>
	/// Passed both to the score submission and to the leaderboard UI, so both refer to the same
	/// board.
	/// </summary>
	private string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	
	/// <summary>
	/// Each AchievementN field is paired in SubmitScores with the PlayerPrefs key of the same name;
	/// for example, the "Achievement3" flag reports Achievement3.
	/// </summary>
	private string Achievement1= "YOUR_ACHIEVEMENT_1_ID";
	private string Achievement2="YOUR_ACHIEVEMENT_2_ID";
	private string Achievement3="YOUR_ACHIEVEMENT_3_ID";
	private string Achievement4="YOUR_ACHIEVEMENT_4_ID";
	private string Achievement5="YOUR_ACHIEVEMENT_5_ID";
	private string Achievement6="YOUR_ACHIEVEMENT_6_ID";
	private string Achievement7="YOUR_ACHIEVEMENT_7_ID";
	private string Achievement8="YOUR_ACHIEVEMENT_8_ID";
	private string Achievement9="YOUR_ACHIEVEMENT_9_ID";
	private string Achievement10="YOUR_ACHIEVEMENT_10_ID";
	
	// Use this for initialization
	void Start () {
		
		
		
		GooglePlayConnection.instance.addEventListener("player_connected", OnPlayerConnected);
		GooglePlayConnection.instance.addEventListener("player_disconnected", OnPlayerDisconnected);		
		GooglePlayConnection.instance.addEventListener("connection_result_received", OnConnectionResult);	
		
		GooglePlayManager.instance.addEventListener ("achievement_updated", OnAchivmentUpdated);	
		
		
		GooglePlayManager.instance.addEventListener ("score_submited", OnScoreSubmited);	
		
		// Listeners are added first so they are in place when the connection events arrive.
		GooglePlayConnection.instance.connect();
		
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Show_LeaderBoard() {
		
		// The latest saved cash and any pending achievements are submitted before the board is
		// shown.
		SubmitScores();

        GooglePlayManager.instance.showLeaderBoardById(LEADERBOARD_ID);

		
	}
	
	public void Show_Achievements() {
		
		SubmitScores();

        GooglePlayManager.instance.showAchivmentsUI();


	}
	
	void SubmitScores()
	{
		
		
		
		
		// get the cash you earned 
		
		
		float totalCash= PlayerPrefs.GetFloat("TotalCash",0);
		
		// The cast truncates toward zero, so saved cash of 1234.9 is submitted as 1234.
		int scoreToSendAsIntForTotalCash= (int)totalCash;
		
		GooglePlayManager.instance.submitScoreById (LEADERBOARD_ID, scoreToSendAsIntForTotalCash);
		
		//cash_5000
		if (PlayerPrefs.GetInt ("Achievement5", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement5 );
			PlayerPrefs.SetInt ("Achievement5",0);
			
		}
		
		//cash_2500
		
		if (PlayerPrefs.GetInt ("Achievement4", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement4 );
			PlayerPrefs.SetInt ("Achievement4",0);
			
			
		}
		
		
		//cash_1000
		
		
		if (PlayerPrefs.GetInt ("Achievement3", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement3 );
			PlayerPrefs.SetInt ("Achievement3",0);
			
			
			
		}
		
		
		//cash_500
		
		
		
		if (PlayerPrefs.GetInt ("Achievement2", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement2 );
			PlayerPrefs.SetInt ("Achievement2",0);
			
			
			
		}
		
		//cash_100
		
		if (PlayerPrefs.GetInt ("Achievement1", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement1 );
			PlayerPrefs.SetInt ("Achievement1",0);
			
		}
		
		//cop_kills
		
		if (PlayerPrefs.GetInt ("Achievement6", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement6 );
			PlayerPrefs.SetInt ("Achievement6",0);
			
			
			
		}
		
		//npc_cars
		
		if (PlayerPrefs.GetInt ("Achievement7", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement7 );
			PlayerPrefs.SetInt ("Achievement7",0);
			
			
			
		}
		
		//civilian cars
		
		if (PlayerPrefs.GetInt ("Achievement8", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement8 );
			PlayerPrefs.SetInt ("Achievement8",0);
			
			
		}
		
		//quick escape
		
		if (PlayerPrefs.GetInt ("Achievement9", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement9 );
			PlayerPrefs.SetInt ("Achievement9",0);
			
			
		}
		
		//time trail
		
		if (PlayerPrefs.GetInt ("Achievement10", 0)>0)
		{
			GooglePlayManager.instance.reportAchievementById( Achievement10 );
			PlayerPrefs.SetInt ("Achievement10",0);

		}


	}
	
	// ACHIEVMENT SUCCESS 
	private void OnAchivmentsLoaded(CEvent e) {
		
		// The handler removes itself using the same event name it was added with in
		// OnPlayerConnected, so it runs once per registration.
		Singleton<GooglePlayManager>.instance.removeEventListener ("achievements_loaded", OnAchivmentsLoaded);	
		GooglePlayResult result = e.data as GooglePlayResult;
		
		if (result.isSuccess) {
			
			foreach(string key in GooglePlayManager.instance.achievements.Keys) {
				GPAchievement achievement = GooglePlayManager.instance.GetAchievementd(key);
				Debug.Log(achievement.id);
				Debug.Log(achievement.name);
				Debug.Log(achievement.description);
				Debug.Log(achievement.type);
				Debug.Log(achievement.state);
				Debug.Log(achievement.currentSteps);
				Debug.Log(achievement.totalSteps);
			}
			
			
		} else {
			
		}
		
		
	}

	// THIS IS THE EVENT LISTENER FOR AN ACHIEVMENT 
	private void OnAchivmentUpdated(CEvent e) {
		
	}
	
	// LEADER BOARD LOADED 
	private void OnLeaderBoardsLoaded(CEvent e) {
		
		// Same self-removal as for achievements, using the event name registered in
		// OnPlayerConnected.
		Singleton<GooglePlayManager>.instance.removeEventListener ("leaderboards_loeaded", OnLeaderBoardsLoaded);	
		GooglePlayResult result = e.data as GooglePlayResult;
		
		if (result.isSuccess) {
			
			
			// Returns early when the manager has no board with LEADERBOARD_ID; when the board is
			// found, nothing further happens.
			if(GooglePlayManager.instance.GetLeaderBoard (LEADERBOARD_ID) == null) {
				
				return;
				
				
				
			}
			
			
		} else {
			
		}
		
		
	}

	private void OnScoreSubmited(CEvent e) {
	}
	
	
	private void OnPlayerDisconnected() {
		
		
		
	}
	
	private void OnPlayerConnected() {

		// The loaded handlers are registered before the load calls so their completion events
		// reach this component.
		GooglePlayManager.instance.addEventListener ("achievements_loaded", OnAchivmentsLoaded);
		GooglePlayManager.instance.addEventListener ("leaderboards_loeaded", OnLeaderBoardsLoaded);
		GooglePlayManager.instance.loadAchievements();
		GooglePlayManager.instance.loadLeaderBoards();
	}
	
	private void OnConnectionResult(CEvent e)  {
		GooglePlayConnectionResult result = e.data as GooglePlayConnectionResult;
		
		Debug.Log(result.code.ToString());
		
	}	
	
	
}

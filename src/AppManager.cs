/*
 * Drives Google Play sign-in, score reporting and leaderboard sync for the game. Start subscribes
 * to connection and manager events, then starts the connection. Once a player connects, the player
 * info loads, which submits any pending score and then loads the leaderboards. The leaderboard
 * callback copies a higher remote score into local data. The m_reportAndShow flag is shared state:
 * it marks a score submission still waiting for the player to load.
 */
using UnityEngine;

public class AppManager : MonoBehaviour {

	//현재 레벨
	public int currentLevel;
	
	//최대 클리어 레벨
	public int maxLevel;
		
	/// <summary>
	/// True means maxLevel should be submitted the next time player info loads successfully; it is
	/// cleared once the score is sent.
	/// </summary>
	private bool m_reportAndShow;

		static AppManager s_instance = null;

		public static AppManager instance {
				get {
						if (s_instance == null) {
								s_instance = FindObjectOfType(typeof(AppManager)) as AppManager;
								if (s_instance == null) {
										Debug.LogError ("Fail to get AppManager Instance");
								}
						}
						return s_instance;
				}
		}

		/// <summary>
		/// The listeners are registered before start() is called, so no connection or player event
		/// raised by that call is missed.
		/// </summary>
		void Start() {
		Singletone<GooglePlayConnection>.instance.addEventListener("player_connected", OnPlayerConnected);
		Singletone<GooglePlayConnection>.instance.addEventListener("player_disconnected", OnPlayerDisconnected);
		// Only a player who has logged in before reconnects automatically; OnConnect then calls
		// connect() once the connection is initialized.
		if(DataManager.instance.IsGoogleLogin)
		{
			Singletone<GooglePlayConnection>.instance.addEventListener("connection_initialized", OnConnect);
		}

		Singletone<GooglePlayManager>.instance.addEventListener("player_loaded", OnPlayerInfoLoaded);
		Singletone<GooglePlayManager>.instance.addEventListener("score_submited", OnScoreSubmitted);

		//Run this code if you are already connecteds
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED ) {
			OnPlayerConnected();
			
		} 

		Singletone<GooglePlayConnection>.instance.start(5);
	}

	/// <summary>
	/// The board is shown in both branches. Setting m_reportAndShow queues a score submission for
	/// the next player load.
	/// </summary>
	public void ShowLeaderboard(bool _isResult)
	{
		if(DataManager.instance.IsGoogleLogin)
		{
			if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED )
			{
			//보여줌
				m_reportAndShow = true;
			
			}
			Singletone<GooglePlayManager>.instance.showLeaderBoard(GameConsts.LEADERBOARD_NAME);
		}
		else
		{
			if(_isResult)
			{
				m_reportAndShow = true;
			}
			Singletone<GooglePlayManager>.instance.showLeaderBoard(GameConsts.LEADERBOARD_NAME);
		}
	}

	/// <summary>
	/// Nothing happens when the player has never logged in. When logged in but not connected, the
	/// submission waits until the player info loads.
	/// </summary>
	public void ReportScore()
	{
		if(DataManager.instance.IsGoogleLogin)
		{
			if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED )
			{
			//보고
				Singletone<GooglePlayManager>.instance.submitScore(GameConsts.LEADERBOARD_NAME, maxLevel);
				m_reportAndShow = false;
			}
			else
			{
			//연결되고 나서 리포트해줌
			Singletone<GooglePlayConnection>.instance.addEventListener("connection_initialized", OnConnect);
			m_reportAndShow = true;
			}
		}
	}

	private void OnConnect ()
	{
		//서비스 연결
		Debug.Log ("OnConnect");
		Singletone<GooglePlayConnection>.instance.connect();
	}

		/// <summary>
		/// The handler removes itself first, so it runs once for each loadLeaderBoards request made
		/// in OnPlayerInfoLoaded.
		/// </summary>
		private void OnLeaderBoardsLoaded(CEvent e) {
				Singletone<GooglePlayManager>.instance.removeEventListener("leaderboards_loeaded", OnLeaderBoardsLoaded);
				
				GooglePlayResult result = e.data as GooglePlayResult;
				
				if(result.isSuccess) {
						if(Singletone<GooglePlayManager>.instance.GetLeaderBoard(GameConsts.LEADERBOARD_ID) == null)
						{
				//null이면 실행x
						}
						else
						{
								int currentScoreInGoogle = Singletone<GooglePlayManager>.instance.GetLeaderBoard(GameConsts.LEADERBOARD_ID).GetScore(GPCollectionType.COLLECTION_PUBLIC, GPBoardTimeSpan.TIME_SPAN_ALL_TIME);
								// The local best only rises: a local 12 and a remote 15 store 15,
								// while a local 20 and a remote 15 keep 20.
								if (DataManager.instance.ChallengeBestClearStage < currentScoreInGoogle) {
										//로컬에 저장
										DataManager.instance.ChallengeBestClearStage = currentScoreInGoogle;
								}
						}
				} else { 
				}
		 }

		private void OnScoreSubmitted(CEvent e) {
		}

		/// <summary>
		/// Runs after loadPlayer succeeds. A successful load is also what marks the player as
		/// logged in for later launches.
		/// </summary>
		private void OnPlayerInfoLoaded(CEvent e) {
				GooglePlayResult result = e.data as GooglePlayResult;
		
				if(result.isSuccess) {
						//만약 연결상태면
						if(m_reportAndShow)
						{
								// This sends a score that ReportScore or ShowLeaderboard queued
								// while the connection was not yet ready.
								Singletone<GooglePlayManager>.instance.submitScore(GameConsts.LEADERBOARD_NAME, maxLevel);
								m_reportAndShow = false;
						}
						if(!DataManager.instance.IsGoogleLogin)
						{
							DataManager.instance.IsGoogleLogin = true;
						}
						Singletone<GooglePlayManager>.instance.addEventListener("leaderboards_loeaded", OnLeaderBoardsLoaded);
						//데이터 Api안에 있는 Leaderboard 라이브러리
						Singletone<GooglePlayManager>.instance.loadLeaderBoards();
								// The PlayerPrefs.Save() call writes the login flag and any other
								// changed preferences to disk at once.
								PlayerPrefs.Save();
				} else { 
				}

		}

		private void OnPlayerDisconnected () {
		}	
		private void OnPlayerConnected () {
				//플레이어 연결
				Singletone<GooglePlayManager>.instance.loadPlayer();
		}

		/// <summary>
		/// The listeners are detached only from singletons that still exist, because accessing a
		/// destroyed one here could recreate or fail it.
		/// </summary>
		private void OnDestroy() {

				if(!Singletone<GooglePlayConnection>.IsDestroyed) {
						Singletone<GooglePlayConnection>.instance.removeEventListener("connection_initialized", OnConnect);
						Singletone<GooglePlayConnection>.instance.removeEventListener("player_connected", OnPlayerConnected);
						Singletone<GooglePlayConnection>.instance.removeEventListener("player_disconnected", OnPlayerDisconnected);
				}

				if(!Singletone<GooglePlayManager>.IsDestroyed) {
						Singletone<GooglePlayManager>.instance.removeEventListener("player_loaded", OnPlayerInfoLoaded);
						Singletone<GooglePlayManager>.instance.removeEventListener("score_submited", OnScoreSubmitted);
				}

		}
}

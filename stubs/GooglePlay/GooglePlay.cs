// Stand-in for the Google Play plugin's C# side, a sign-in and leaderboard service that can't be
// had here: the player signs in at once, and the service's scores are kept in a file
// (googleplay.scores) beside the PlayerPrefs file.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CEvent
{
	public string name;
	public object data;
}

public class GooglePlayResult
{
	public bool isSuccess;
}

public enum GPConnectionState
{
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public enum GPCollectionType
{
	COLLECTION_PUBLIC
}

public enum GPBoardTimeSpan
{
	TIME_SPAN_ALL_TIME
}

/// <summary>
/// The one T, made on first use on a new object kept across scene loads; it sends events to
/// listeners added by event name.
/// </summary>
public class Singletone<T> : MonoBehaviour where T : MonoBehaviour
{
	static T s_instance;
	readonly Dictionary<string, List<Delegate>> m_listeners = new Dictionary<string, List<Delegate>>();

	public static T instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject obj = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(obj);
				s_instance = obj.AddComponent<T>();
			}
			return s_instance;
		}
	}

	/// <summary>
	/// True once the instance that was made is gone.
	/// </summary>
	public static bool IsDestroyed
	{
		get { return (object)s_instance != null && s_instance == null; }
	}

	public void addEventListener(string _eventName, Action _handler) { Listeners(_eventName).Add(_handler); }
	public void addEventListener(string _eventName, Action<CEvent> _handler) { Listeners(_eventName).Add(_handler); }
	public void removeEventListener(string _eventName, Action _handler) { Listeners(_eventName).Remove(_handler); }
	public void removeEventListener(string _eventName, Action<CEvent> _handler) { Listeners(_eventName).Remove(_handler); }

	List<Delegate> Listeners(string _eventName)
	{
		if (!m_listeners.TryGetValue(_eventName, out List<Delegate> list))
			m_listeners[_eventName] = list = new List<Delegate>();
		return list;
	}

	protected void dispatch(string _eventName, object _data)
	{
		CEvent e = new CEvent { name = _eventName, data = _data };
		foreach (Delegate handler in Listeners(_eventName).ToArray())
		{
			if (handler is Action plain)
				plain();
			else
				((Action<CEvent>)handler)(e);
		}
	}
}

public class GooglePlayConnection : Singletone<GooglePlayConnection>
{
	public static GPConnectionState state { get; private set; }

	void Awake()
	{
		state = GPConnectionState.STATE_UNCONFIGURED;
	}

	public void start(int _clientsToUse)
	{
		state = GPConnectionState.STATE_DISCONNECTED;
		dispatch("connection_initialized", null);
	}

	/// <summary>
	/// Signs the player in.
	/// </summary>
	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		dispatch("player_connected", null);
	}
}

public class GPLeaderBoard
{
	public string id;
	public string name;

	public int GetScore(GPCollectionType _collection, GPBoardTimeSpan _timeSpan)
	{
		Dictionary<string, int> scores = GooglePlayManager.ReadScores();
		return scores.TryGetValue(name, out int score) ? score : 0;
	}
}

public class GooglePlayManager : Singletone<GooglePlayManager>
{
	static readonly List<GPLeaderBoard> s_boards = new List<GPLeaderBoard>();

	static bool connected { get { return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED; } }

	static string scoresPath
	{
		get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(PlayerPrefs.path)), "googleplay.scores"); }
	}

	/// <summary>
	/// A board as the Play console and the app's resources hold it; the host registers the game's.
	/// </summary>
	public static void AddLeaderBoard(string _id, string _name)
	{
		if (Board(_name) == null)
			s_boards.Add(new GPLeaderBoard { id = _id, name = _name });
	}

	static GPLeaderBoard Board(string _name)
	{
		return s_boards.Find(board => board.name == _name);
	}

	internal static Dictionary<string, int> ReadScores()
	{
		Dictionary<string, int> scores = new Dictionary<string, int>();
		if (File.Exists(scoresPath))
			foreach (string line in File.ReadAllLines(scoresPath))
			{
				string[] parts = line.Split('\t');
				scores[parts[0]] = int.Parse(parts[1]);
			}
		return scores;
	}

	public void loadPlayer()
	{
		dispatch("player_loaded", new GooglePlayResult { isSuccess = connected });
	}

	public void submitScore(string _leaderboardName, int _score)
	{
		if (!connected || Board(_leaderboardName) == null)
			return;
		Dictionary<string, int> scores = ReadScores();
		if (!scores.TryGetValue(_leaderboardName, out int best) || best < _score)
			scores[_leaderboardName] = _score;
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, int> pair in scores)
			lines.Add(pair.Key + "\t" + pair.Value);
		File.WriteAllLines(scoresPath, lines);
		dispatch("score_submited", new GooglePlayResult { isSuccess = true });
	}

	/// <summary>
	/// Signs in first when not connected, as the plugin's prompt does, then shows the board.
	/// </summary>
	public void showLeaderBoard(string _leaderboardName)
	{
		if (!connected)
			GooglePlayConnection.instance.connect();
		GPLeaderBoard board = Board(_leaderboardName);
		if (board != null)
			UnityPlayer.Write("[leaderboard] " + board.name + ": " + board.GetScore(GPCollectionType.COLLECTION_PUBLIC, GPBoardTimeSpan.TIME_SPAN_ALL_TIME));
	}

	public void loadLeaderBoards()
	{
		dispatch("leaderboards_loeaded", new GooglePlayResult { isSuccess = connected });
	}

	public GPLeaderBoard GetLeaderBoard(string _leaderboardId)
	{
		return s_boards.Find(board => board.id == _leaderboardId);
	}
}

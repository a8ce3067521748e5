/*
 * Keeps game settings and progress in PlayerPrefs. Each property reads or writes its entry
 * directly with no cached copy, so values persist across scenes and runs. Awake seeds defaults
 * when no save exists. Start re-enables touch, sends the boot scene on to the title, and picks
 * background music from the previous and current scene names. It then records the current scene
 * for the next scene's Start.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
	private static DataManager s_instance = null;

	/// <summary>
	/// Finds the object on first use and caches it. Unity's overloaded null check treats a
	/// destroyed object as null, so after that object is gone the next access searches again. If
	/// none is found, an error is logged and null is returned.
	/// </summary>
	public static DataManager instance
	{
		get{
			if( s_instance == null )
			{
				s_instance = FindObjectOfType( typeof( DataManager ) ) as DataManager;
				if( s_instance == null )
				{
					Debug.LogError( "Fail to get DataManager Instance" );
				}
			}
			return s_instance;
		}
	}

	public int ClearStage
	{
		get { return PlayerPrefsExtension.GetInt ("CurrentClearStage"); }
		set { PlayerPrefsExtension.SetInt ("CurrentClearStage", value); }
	}

	public int Stage
	{
		get { return PlayerPrefsExtension.GetInt ("CurrentSelectStage"); }
		set { PlayerPrefsExtension.SetInt ("CurrentSelectStage", value); }
	}

	public int StagePage
	{
		get { return PlayerPrefsExtension.GetInt ("CurrentStagePage"); }
		set { PlayerPrefsExtension.SetInt ("CurrentStagePage", value); }
	}

	/// <summary>
	/// Bool entries go through the PlayerPrefsExtension bool format, so a missing entry reads
	/// false.
	/// </summary>
	public bool Music
	{
		get { return PlayerPrefsExtension.GetBool ("CurrentMusicOption"); }
		set { PlayerPrefsExtension.SetBool ("CurrentMusicOption", value); }
	}
	
	public bool Sound
	{
		get { return PlayerPrefsExtension.GetBool ("CurrentSoundOption"); }
		set { PlayerPrefsExtension.SetBool ("CurrentSoundOption", value); }
	}

	public string GameMode
	{
		get { return PlayerPrefsExtension.GetString ("CurrentGameMode"); }
		set { PlayerPrefsExtension.SetString ("CurrentGameMode", value); }
	}

	public float ChallengeTime
	{
		get { return PlayerPrefsExtension.GetFloat ("ChallengeTime"); }
		set { PlayerPrefsExtension.SetFloat ("ChallengeTime", value); }
	}

	public int ChallengeCurrentStage
	{
		get { return PlayerPrefsExtension.GetInt ("ChallengeCurrentStage"); }
		set { PlayerPrefsExtension.SetInt ("ChallengeCurrentStage", value); }
	}

	public int ChallengeLastClearStage
	{
		get { return PlayerPrefsExtension.GetInt ("ChallengeLastClearStage"); }
		set { PlayerPrefsExtension.SetInt ("ChallengeLastClearStage", value); }
	}

	public int ChallengeBestClearStage
	{
		get { return PlayerPrefsExtension.GetInt ("ChallengeBestClearStage"); }
		set { PlayerPrefsExtension.SetInt ("ChallengeBestClearStage", value); }
	}

	public string BeforeSceneName
	{
		get { return PlayerPrefsExtension.GetString ("BeforeSceneName"); }
		set { PlayerPrefsExtension.SetString ("BeforeSceneName", value); }
	}

	/// <summary>
	/// The input lock set by the button scripts is persisted like every other value here.
	/// </summary>
	public bool CanTouch
	{
		get { return PlayerPrefsExtension.GetBool ("CanTouch"); }
		set { PlayerPrefsExtension.SetBool ("CanTouch", value); }
	}

	public bool IsGoogleLogin
	{
		get { return PlayerPrefsExtension.GetBool("IsGoogleLogin"); }
		set { PlayerPrefsExtension.SetBool("IsGoogleLogin", value); }
	}


	
	private void Awake()
	{
		Application.targetFrameRate = 60;
		// The save is judged by one raw key. SetInt stores it unprefixed, so PlayerPrefs.HasKey in
		// HasSaveData finds it.
		if (!HasSaveData())
			InputData();
		else
			UpdateData();
	}

	private void Start()
	{
		CanTouch = true;
		if (Application.loadedLevelName == "01.Boot")
		{
			BeforeSceneName = "None";

			if(IsGoogleLogin)
			{
			}
			Application.LoadLevel("02.Title");
		}
		// Main music starts only when 02.Title or 03.Stage is reached from 04.Play. Play music
		// starts only when 04.Play is entered from another scene, so reloading 04.Play makes no
		// call.
		if (Music)
		{
			if (Application.loadedLevelName == "02.Title" || Application.loadedLevelName == "03.Stage")
			{
				if (BeforeSceneName == "04.Play")
					SoundManager.instance.PlayMainBgm();
			}
			if (Application.loadedLevelName == "04.Play" && BeforeSceneName != "04.Play")
				SoundManager.instance.PlayPlayBgm();
		}
		// This runs after the music checks so they still see the previous scene's name.
		BeforeSceneName = Application.loadedLevelName;
	}
	
	private bool HasSaveData()
	{
		return PlayerPrefs.HasKey ("CurrentClearStage");
	}
	
	private void InputData()
	{
		PlayerPrefsExtension.SetInt ("CurrentClearStage", 0);
		// Stage selection and paging start at 1 while the clear count starts at 0.
		PlayerPrefsExtension.SetInt ("CurrentSelectStage", 1);
		PlayerPrefsExtension.SetInt ("CurrentStagePage", 1);
		PlayerPrefsExtension.SetBool ("CurrentMusicOption", true);
		PlayerPrefsExtension.SetBool ("CurrentSoundOption", true);
		PlayerPrefsExtension.SetString ("CurrentGameMode", "Normal");
		// The full challenge time, the value ButtonChallengeAction resets to.
		PlayerPrefsExtension.SetFloat ("ChallengeTime", GameConsts.MAX_TIME);
		PlayerPrefsExtension.SetInt ("ChallengeCurrentStage", 0);
		PlayerPrefsExtension.SetInt ("ChallengeLastClearStage", 0);
		PlayerPrefsExtension.SetInt ("ChallengeBestClearStage", 0);
		PlayerPrefsExtension.SetString ("BeforeSceneName", "01.Boot");
		PlayerPrefsExtension.SetBool ("CanTouch", true);
		PlayerPrefsExtension.SetBool ("IsGoogleLogin", false);
	}
	
	private void UpdateData()
	{
		
	}

	private void AllDataDelete()
	{
		// Removes every PlayerPrefs key, so HasSaveData fails and the next Awake reseeds the
		// defaults.
		PlayerPrefs.DeleteAll();
	}
}

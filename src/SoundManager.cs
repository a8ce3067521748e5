using UnityEngine;

/// <summary>
/// Plays the sound effects and the looping background music on one AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private static SoundManager s_instance = null;

	public static SoundManager instance
	{
		get{
			if( s_instance == null )
			{
				s_instance = FindObjectOfType( typeof( SoundManager ) ) as SoundManager;
				if( s_instance == null )
				{
					Debug.LogError( "Fail to get SoundManager Instance" );
				}
			}
			return s_instance;
		}
	}

	public AudioSource m_audio;
	public AudioClip m_buttonTouch;
	public AudioClip m_newRecord;
	public AudioClip m_humanDied;
	public AudioClip m_zombieDied;
	public AudioClip m_mainBgm;
	public AudioClip m_playBgm;

	private void Start()
	{
		// Nothing else starts the music at launch.
		if (DataManager.instance.Music)
			PlayMainBgm();
	}

	public void PlayMainBgm()
	{
		PlayBgm(m_mainBgm);
	}

	public void PlayPlayBgm()
	{
		PlayBgm(m_playBgm);
	}

	private void PlayBgm(AudioClip _clip)
	{
		m_audio.clip = _clip;
		m_audio.loop = true;
		m_audio.Play();
	}

	public void BGMOnOff(bool _isOn)
	{
		if (_isOn)
			PlayMainBgm();
		else
			m_audio.Stop();
	}
}

public static class AudioSourceExtension
{
	/// <summary>
	/// PlayOneShot with the stereo pan (-1 left, 0 centre, 1 right) set on the source first.
	/// </summary>
	public static void PlayOneShot(this AudioSource _audio, AudioClip _clip, float _volumeScale, float _pan)
	{
		_audio.pan = _pan;
		_audio.PlayOneShot(_clip, _volumeScale);
	}
}

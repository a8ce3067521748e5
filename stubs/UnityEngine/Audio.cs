// Stand-in for Unity's AudioSource, AudioClip, Animator and TextAsset: a sound is a line of output.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>
		/// A blank clip of _lengthSamples samples at _frequency per second.
		/// </summary>
		public static AudioClip Create(string _name, int _lengthSamples, int _channels, int _frequency, bool _stream)
		{
			return new AudioClip { name = _name, length = (float)_lengthSamples / _frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pan;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			UnityPlayer.Write("[music] " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
			UnityPlayer.Write("[music] stop");
		}

		public void PlayOneShot(AudioClip _clip)
		{
			PlayOneShot(_clip, 1f);
		}

		public void PlayOneShot(AudioClip _clip, float _volumeScale)
		{
			UnityPlayer.Write("[sound] " + _clip.name);
		}
	}

	public class Animator : Behaviour
	{
	}

	public class TextAsset : Object
	{
		public TextAsset(string _text)
		{
			text = _text;
		}

		public string text { get; private set; }
	}
}

/*
 * Opens the leaderboard after the click sound. ButtonAction locks touch and plays the sound, then
 * Update drives WaitForAudio each frame until the accumulated frame time reaches the clip length.
 */
using UnityEngine;

public class ButtonLeaderboardAction : ButtonActionBase {

	private void Update()
	{
		if (m_isButtonTouch)
		{
			WaitForAudio (SoundManager.instance.m_buttonTouch.length);
		}
	}

	protected override void ButtonAction ()
	{
		DataManager.instance.CanTouch = false;
		m_isButtonTouch = true;
		SoundManager.instance.m_audio.PlayOneShot (SoundManager.instance.m_buttonTouch);
	}

	protected override void WaitForAudio (float _delayTime)
	{
		if (m_currentTime >= _delayTime)
		{
			AppManager.instance.ShowLeaderboard(false);
			
			// Clearing the timer and the flag makes the button ready for the next press, because
			// this scene stays loaded.
			m_currentTime = 0f;
			m_isButtonTouch = false;
			DataManager.instance.CanTouch = true;
		}
		else
		{
			m_currentTime += Time.deltaTime;
		}
	}
}

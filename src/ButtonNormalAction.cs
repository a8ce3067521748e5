/*
 * Enters normal mode after the click sound. ButtonAction locks touch and plays the sound, then
 * Update drives WaitForAudio until the clip length has passed, and WaitForAudio stores "Normal" as
 * the game mode and loads 03.Stage.
 */
using UnityEngine;

public class ButtonNormalAction : ButtonActionBase {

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
			DataManager.instance.GameMode = "Normal";
			// Touch is unlocked and the timer is cleared before the scene load is requested.
			m_currentTime = 0f;
			m_isButtonTouch = false;
			DataManager.instance.CanTouch = true;
			Application.LoadLevel ("03.Stage");
		}
		else
		{
			m_currentTime += Time.deltaTime;
		}
	}
}

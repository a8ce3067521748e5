/*
 * Starts a challenge run once the click sound has played. ButtonAction locks touch and plays the
 * sound. Update then calls WaitForAudio each frame until the clip length has passed, and
 * WaitForAudio resets challenge progress and loads 04.Play.
 */
using UnityEngine;

public class ButtonChallengeAction : ButtonActionBase {

	private void Update()
	{
		if (m_isButtonTouch)
		{
			WaitForAudio (SoundManager.instance.m_buttonTouch.length);
		}
	}

	protected override void ButtonAction ()
	{
		// TitleTouchCtrl only forwards clicks while CanTouch is true, so this lock stops repeat
		// presses while the sound plays.
		DataManager.instance.CanTouch = false;
		m_isButtonTouch = true;
		SoundManager.instance.m_audio.PlayOneShot (SoundManager.instance.m_buttonTouch);
	}

	protected override void WaitForAudio (float _delayTime)
	{
		if (m_currentTime >= _delayTime)
		{
			DataManager.instance.GameMode = "Challenge";
			// The run starts at stage 1 with nothing cleared, and the timer refills to
			// GameConsts.MAX_TIME, which is 300.
			DataManager.instance.ChallengeCurrentStage = 1;
			AppManager.instance.currentLevel = 1;
			DataManager.instance.ChallengeLastClearStage = 0;
			AppManager.instance.maxLevel = 0;
			DataManager.instance.ChallengeTime = GameConsts.MAX_TIME;

			m_currentTime = 0f;
			m_isButtonTouch = false;
			DataManager.instance.CanTouch = true;
			Application.LoadLevel ("04.Play");
		}
		else
		{
			m_currentTime += Time.deltaTime;
		}
	}
}

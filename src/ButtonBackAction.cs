/*
 * A tap blocks all touch and plays the button sound. Update then adds up frame time until the
 * clip's length has passed, restores touch and loads the title scene.
 */
using UnityEngine;

public class ButtonBackAction : ButtonActionBase {

	// Update is called once per frame
	void Update () {
		if(m_isButtonTouch)
		{
			WaitForAudio(SoundManager.instance.m_buttonTouch.length);
		}
	}
	
	protected override void ButtonAction()
	{
		DataManager.instance.CanTouch = false;
		m_isButtonTouch = true;
		SoundManager.instance.m_audio.PlayOneShot(SoundManager.instance.m_buttonTouch,1f);
	}
	
	protected override void WaitForAudio(float _delayTime)
	{
		// The scene change waits for the sound to finish, so the click is not cut off by the load.
		if(m_currentTime >= _delayTime)	
		{
			
			m_currentTime = 0f;
			m_isButtonTouch = false;
			DataManager.instance.CanTouch = true;
			Application.LoadLevel("02.Title");
		}
		else
		{
			m_currentTime += Time.deltaTime;
		}
	}
}

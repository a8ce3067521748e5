using UnityEngine;

public class ButtonOptionMusicAction : ButtonActionBase {
	private tk2dSprite m_buttonSprite;

	private void Start()
	{
		m_buttonSprite = GetComponent<tk2dSprite>();
		if (DataManager.instance.Music)
			//DataManager.instance.Music이 true이면 ON 스프라이트
			m_buttonSprite.SetSprite("button_sound_on");
		else
			//아니면 OFF 스프라이트
			m_buttonSprite.SetSprite("button_sound_off");
	}

	/// <summary>
	/// Acts at once, with no click sound and no CanTouch lock. The stored option is flipped first,
	/// then its new value goes to BGMOnOff.
	/// </summary>
	protected override void ButtonAction ()
	{
		if (DataManager.instance.Music)
		{
			//BGM이 현재 ON(true)의 상태이므로 OFF(false)로 제어
			DataManager.instance.Music = false;
			//스프라이트를 OFF로 변경
			m_buttonSprite.SetSprite("button_sound_off");
			SoundManager.instance.BGMOnOff(DataManager.instance.Music);
		}
		else
		{
			//BGM이 현재 OFF(false)의 상태이므로 ON(true)으로 제어
			DataManager.instance.Music = true;
			//스프라이트를 ON으로 변경
			m_buttonSprite.SetSprite("button_sound_on");
			SoundManager.instance.BGMOnOff(DataManager.instance.Music);
		}
	}
}

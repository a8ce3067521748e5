/*
 * Represents one stage button on a stage-select page. SetStageNo turns the page number and the
 * button's own name into a stage number, draws that number as three digit sprites, and shows the
 * button as locked or open. A tap on an open button plays the click sound and, once the sound
 * ends, stores the stage in DataManager and loads the play scene.
 */
using UnityEngine;

public class ButtonSelectStageAction : ButtonActionBase {

	tk2dSprite m_buttonSprite;
	tk2dSprite m_num100Sprite;
	tk2dSprite m_num10Sprite;
	tk2dSprite m_num1Sprite;

	int m_buttonNum;
	int m_currentNum;

	// Use this for initialization
	void Awake () {
		m_buttonSprite = GetComponent<tk2dSprite>();
		m_num100Sprite = transform.FindChild("num_100").GetComponent<tk2dSprite>();
		m_num10Sprite = transform.FindChild("num_10").GetComponent<tk2dSprite>();
		m_num1Sprite = transform.FindChild("num_1").GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if(m_isButtonTouch)
		{
			WaitForAudio(SoundManager.instance.m_buttonTouch.length);
		}
	}

	protected override void ButtonAction()
	{
		// A stage is playable only up to one past the highest cleared stage: with ClearStage 4,
		// stage 5 opens and stage 6 ignores taps.
		if(DataManager.instance.ClearStage+1 >= m_currentNum)
		{
			DataManager.instance.CanTouch = false;
			m_isButtonTouch = true;
			SoundManager.instance.m_audio.PlayOneShot(SoundManager.instance.m_buttonTouch,1f);
		}
	}

	protected override void WaitForAudio(float _delayTime)
	{
		if(m_currentTime >= _delayTime)	
		{
			
			DataManager.instance.Stage = m_currentNum;
			m_currentTime = 0f;
			m_isButtonTouch = false;
			DataManager.instance.CanTouch = true;
			Application.LoadLevel("04.Play");
		}
		else
		{
			m_currentTime += Time.deltaTime;
		}
	}
	
	public void SetStageNo(int _pageNum)
	{
		//어떤 버튼인지
		m_buttonNum = int.Parse(this.transform.name.Split('_')[1]);
		// Example: with a page size of 15, button 3 on page 2 gives (2-1)*15+3 = 18.
		m_currentNum = (_pageNum-1) * GameConsts.ONE_PAGE_STAGES + m_buttonNum;

		// The digits are split for stage numbers 0 to 999: 118 gives hundred 1, ten 1 and ones 8,
		// drawn as number_1, number_1 and number_8.
		int hundred = m_currentNum/100;
		int ten = (m_currentNum-(hundred*100))/10;
		int first = m_currentNum -(hundred*100) - (ten*10);
		string hundredSpriteName = string.Format("number_{0}",hundred.ToString());
		string tenSpriteName = string.Format("number_{0}",ten.ToString());
		string firstSpriteName = string.Format("number_{0}",first.ToString());
		m_num100Sprite.SetSprite(hundredSpriteName);
		m_num10Sprite.SetSprite(tenSpriteName);
		m_num1Sprite.SetSprite(firstSpriteName);

		//잠김 체크 ClearStage+1보다 클때
		if(DataManager.instance.ClearStage+1 < m_currentNum)
		{
			//잠금처리
			m_buttonSprite.SetSprite("button_lock");
			// Locked buttons hide all three digits, so only the lock sprite is visible.
			m_num100Sprite.gameObject.SetActive(false);
			m_num10Sprite.gameObject.SetActive(false);
			m_num1Sprite.gameObject.SetActive(false);
		}
		else
		{
			m_buttonSprite.SetSprite("button_level");
			m_num100Sprite.gameObject.SetActive(true);
			m_num10Sprite.gameObject.SetActive(true);
			m_num1Sprite.gameObject.SetActive(true);
		}
	}
}

/*
 * Counts down the play timer and draws the whole seconds as three digit sprites. When the time
 * runs out, it fires the gate-open button's action once and stops counting.
 */
using UnityEngine;

public class PlayTimeText : MonoBehaviour {

	PlayButtonGateOpenAction m_gateOpenButton;
	public tk2dSprite m_num100Sprite;
	public tk2dSprite m_num10Sprite;
	public tk2dSprite m_num1Sprite;

	public bool IsTimeCurrent {set;get;}
	public float CurrentTime {set;get;}

	// Use this for initialization
	void Start () {
		m_gateOpenButton = FindObjectOfType(typeof(PlayButtonGateOpenAction)) as PlayButtonGateOpenAction;
		//Normal ~ 300초
		//Challenge = DataManager Save >300? 300:Save
		if(DataManager.instance.GameMode == "Normal")
		{
			// Normal mode always starts at MAX_TIME. Challenge mode starts at the saved time,
			// capped at MAX_TIME. Any other mode leaves the timer at 0, so the first Update ends
			// it at once.
			CurrentTime = GameConsts.MAX_TIME;
		}
		if(DataManager.instance.GameMode == "Challenge")
		{
			CurrentTime = DataManager.instance.ChallengeTime;
			if(CurrentTime > GameConsts.MAX_TIME)
			{
				CurrentTime = GameConsts.MAX_TIME;
			}
		}

		IsTimeCurrent = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(IsTimeCurrent)
		{
			// The action fires on the first frame at or below zero, and clearing IsTimeCurrent
			// keeps it from firing again.
			if(CurrentTime <= 0f)
			{
				m_gateOpenButton.PlayAction();
				IsTimeCurrent = false;
			}
			else
			{
				CurrentTime -= Time.deltaTime;
				// The cast truncates toward zero, so 42.7 seconds shows as 042.
				ShowText((int)CurrentTime);
			}
		}
	}

	void ShowText(int _currentTime)
	{
		// This uses the same three-digit split as the stage buttons and is valid for 0 to 999
		// seconds.
		int hundred = _currentTime/100;
		int ten = (_currentTime-(hundred*100))/10;
		int first = _currentTime -(hundred*100) - (ten*10);
		string hundredSpriteName = string.Format("number_{0}",hundred.ToString());
		string tenSpriteName = string.Format("number_{0}",ten.ToString());
		string firstSpriteName = string.Format("number_{0}",first.ToString());
		m_num100Sprite.SetSprite(hundredSpriteName);
		m_num10Sprite.SetSprite(tenSpriteName);
		m_num1Sprite.SetSprite(firstSpriteName);
	}
}

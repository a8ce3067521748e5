/*
 * Handles the next button like the other play-screen buttons, playing the sound first and changing
 * scenes after it, but in Normal mode it advances to the following stage before reloading the play
 * scene.
 */
using UnityEngine;

/// <summary>
/// 次へボタンを押したときのアクション処理クラス
/// </summary>
public class PlayButtonNextAction : ButtonActionBase
{
	void Update()
	{
		// も一回タッチ反応の防止用bool
		if(m_isButtonTouch == true) 
		{
			// ボタンアクションの効果音再生後、画面遷移する
			WaitForAudio(SoundManager.instance.m_buttonTouch.length);
		}
	}

	/// <summary>
	/// ボタンを押したときのアクション処理
	/// </summary>
	protected override void ButtonAction() 
	{
		DataManager.instance.CanTouch = false;
		m_isButtonTouch = true;
		SoundManager.instance.m_audio.PlayOneShot(SoundManager.instance.m_buttonTouch, 1, 0);
	}

	/// <summary>
	/// ボタンアクションの効果音再生後、画面遷移する
	/// </summary>
	/// <param name="_delayTime">音の再生時間</param>
	protected override void WaitForAudio(float _delayTime) 
	{
		// 現在の再生時間が渡された時間より大きい時
		if(m_currentTime >= _delayTime) 
		{
			if(DataManager.instance.GameMode == "Normal") 
			{
				DataManager.instance.Stage++;
				// Wraps past the last stage: if Stage was GameConsts.MAX_STAGE, the increment
				// exceeds it and Stage returns to GameConsts.MIN_STAGE.
				if(GameConsts.MAX_STAGE < DataManager.instance.Stage) 
				{
					DataManager.instance.Stage = GameConsts.MIN_STAGE;
				}
			}
			
			// 現在の再生時間を0に戻して
			m_currentTime = 0;
			// ボタンタッチ反応を無効にする
			m_isButtonTouch = false;
			// In Challenge mode Stage is untouched and the play scene simply reloads.
			DataManager.instance.CanTouch = true;
			
			// プレイ画面へ
			Application.LoadLevel("04.Play");
		}
		// 現在の時間が渡された時間より大きくないなら
		else 
		{
			// 時間を計測
			m_currentTime += Time.deltaTime;
		}
	}
}

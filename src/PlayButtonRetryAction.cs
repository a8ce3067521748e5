/*
 * Handles the retry button: after the touch sound finishes it reloads the play scene, first
 * resetting challenge progress when in Challenge mode so the run restarts.
 */
using UnityEngine;

/// <summary>
/// 再度挑戦ボタンを押したときのアクション処理クラス
/// </summary>
public class PlayButtonRetryAction : ButtonActionBase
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
			// ノーマルモードのリトライなら
			if(DataManager.instance.GameMode == "Normal") 
			{
				// Normal mode keeps Stage as it is, so the same stage is replayed.
				DataManager.instance.GameMode = "Normal";
			}
			else if(DataManager.instance.GameMode == "Challenge") 
			{
				DataManager.instance.GameMode = "Challenge";
				// Challenge progress restarts: current stage 1, last cleared stage 0, and the
				// clock back to GameConsts.MAX_TIME, with AppManager's level counters set to 1 and
				// 0 alongside.
				DataManager.instance.ChallengeCurrentStage = 1;
				AppManager.instance.currentLevel = 1;
				DataManager.instance.ChallengeLastClearStage = 0;
				AppManager.instance.maxLevel = 0;
				DataManager.instance.ChallengeTime = GameConsts.MAX_TIME;
			}
			
			
			// 現在の再生時間を0に戻して
			m_currentTime = 0;
			// ボタンタッチ反応を無効にする
			m_isButtonTouch = false;
			// Any other mode still reloads the play scene without changing data.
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

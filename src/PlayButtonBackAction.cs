/*
 * Handles the back button: ButtonAction blocks further touches and plays the touch sound, then
 * Update drives WaitForAudio each frame until the sound's length has elapsed and loads the
 * stage-select or title scene depending on the game mode.
 */
using UnityEngine;

/// <summary>
/// 戻るボタンを押したときのアクション処理クラス
/// </summary>
public class PlayButtonBackAction : ButtonActionBase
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
		// Clearing CanTouch first keeps other input out while the sound plays.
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
			// 現在の再生時間を0に戻して
			m_currentTime = 0;
			// ボタンタッチ反応を無効にする
			m_isButtonTouch = false;
			// If GameMode is neither "Normal" nor "Challenge", touch is re-enabled but no scene
			// loads.
			DataManager.instance.CanTouch = true;
			
			// ゲームモードがノーマルなら
			if(DataManager.instance.GameMode == "Normal") 
			{
				// ステージ選択画面へ
				Application.LoadLevel("03.Stage");
			}
			// ゲームモードがチャレンジなら
			else if(DataManager.instance.GameMode == "Challenge") 
			{
				// タイトル画面へ
				Application.LoadLevel("02.Title");
			}
		}
		// 現在の時間が渡された時間より大きくないなら
		else 
		{
			// 時間を計測
			m_currentTime += Time.deltaTime;
		}
	}
}

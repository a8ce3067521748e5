/*
 * Rewards clearing a challenge stage by adding bonus seconds to DataManager.instance.ChallengeTime
 * and showing the matching bonus sprite; the bonus shrinks as ChallengeLastClearStage grows.
 */
using UnityEngine;

/// <summary>
/// 追加時間切り替え用クラス
/// </summary>
public class PlayAddTime : MonoBehaviour 
{
	/// <summary>
	/// 追加時間スプライト
	/// </summary>
	private tk2dSprite m_addTimeSprite;

	void Awake()
	{
		// Cached once, so SetAddTimeSprite needs this object to carry a tk2dSprite.
		m_addTimeSprite = GetComponent<tk2dSprite>();
	}

	//--------------------------------------------------------------------------
	/// <summary>
	/// 追加時間スプライトを変更する
	/// </summary>
	public void SetAddTimeSprite()
	{
		// クリアしたステージごとに追加時間のスプライトを変更
		if(DataManager.instance.ChallengeLastClearStage >= 0 && DataManager.instance.ChallengeLastClearStage < 10) 
		{
			print("Add Time Sprite: " + m_addTimeSprite);
			m_addTimeSprite.SetSprite("challenge_bonus_50");
			DataManager.instance.ChallengeTime += 50;
		}
		else if(DataManager.instance.ChallengeLastClearStage >= 10 && DataManager.instance.ChallengeLastClearStage < 20) 
		{
			// Stages 10 to 19 give 40; for example, a last cleared stage of 15 adds 40 seconds.
			m_addTimeSprite.SetSprite("challenge_bonus_40");
			DataManager.instance.ChallengeTime += 40;
		}
		else 
		{
			// Any value of 20 or more, and any negative value, falls through to the 30-second
			// bonus.
			m_addTimeSprite.SetSprite("challenge_bonus_30");
			DataManager.instance.ChallengeTime += 30;
		}
	}
}

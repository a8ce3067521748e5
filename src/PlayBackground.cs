/*
 * Picks the play-screen background sprite once at Start from the game mode and, in Normal mode,
 * from the 60-stage band the current stage falls in.
 */
using UnityEngine;

/// <summary>
/// ゲーム中の背景処理クラス
/// </summary>
public class PlayBackground : MonoBehaviour 
{
	/// <summary>
	/// 管理される背景画像
	/// </summary>
	private tk2dSprite m_sprite;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
		m_sprite = GetComponent<tk2dSprite>();
		
		string mode = null;
		if(DataManager.instance.GameMode == "Normal") 
		{
			if(DataManager.instance.Stage >= 1 && DataManager.instance.Stage <= 60) 
			{
				mode = "1";
			}
			else if(DataManager.instance.Stage >= 61 && DataManager.instance.Stage <= 120) 
			{
				mode = "2";
			}
			else if(DataManager.instance.Stage >= 121 && DataManager.instance.Stage <= 180) 
			{
				mode = "3";
			}
			else if(DataManager.instance.Stage >= 181 && DataManager.instance.Stage <= 240) 
			{
				mode = "4";
			}
			else if(DataManager.instance.Stage >= 241 && DataManager.instance.Stage <= 300) 
			{
				mode = "5";
			}
		}
		else if(DataManager.instance.GameMode == "Challenge") 
		{
			mode = "challenge";
		}
		// Stage 75 gives "bg_play_2" and Challenge gives "bg_play_challenge"; a Normal stage
		// outside 1 to 300, or any other mode, leaves mode null, which string.Format turns into an
		// empty string, giving "bg_play_".
		string spriteName = string.Format("bg_play_{0}", mode);
		m_sprite.SetSprite(spriteName);
	}
}

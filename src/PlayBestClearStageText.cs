/*
 * Shows DataManager.instance.ChallengeBestClearStage as up to five digit sprites by splitting the
 * number into decimal digits, naming each sprite "number2_" plus its digit, and hiding leading
 * zero digits so the display starts at the highest non-zero place.
 */
using UnityEngine;

/// <summary>
/// １タイムアタックの最高クリアステージ数のテキスト表示クラス
/// </summary>
public class PlayBestClearStageText : MonoBehaviour 
{
	/// <summary>
	/// １万の位の数の背景
	/// </summary>
	public tk2dSprite m_num10000Sprite;

	/// <summary>
	/// １千の位の数の背景
	/// </summary>
	public tk2dSprite m_num1000Sprite;

	/// <summary>
	/// 百の位の数の背景
	/// </summary>
	public tk2dSprite m_num100Sprite;

	/// <summary>
	/// 十の位の数の背景
	/// </summary>
	public tk2dSprite m_num10Sprite;

	/// <summary>
	/// 一の位の数の背景
	/// </summary>
	public tk2dSprite m_num1Sprite;

	//--------------------------------------------------------------------------
	/// <summary>
	/// 最深到達ステージ数をテキストで表示する
	/// </summary>
	public void SetBestClearStageText()
	{
		// １プレイの最高到達ステージ数を受け取る
		int bestClearStage = DataManager.instance.ChallengeBestClearStage;
		// 一の桁を切り捨て → 5桁目の数字
		int num5 = bestClearStage / 10000;
		// 一つ前の桁を切り捨て → 4桁目の数字
		int num4 = (bestClearStage - num5 * 10000) / 1000;
		// 一つ前の桁を切り捨て → 3桁目の数字
		int num3 = (bestClearStage - num5 * 10000 - num4 * 1000) / 100;
		// 一つ前の桁を切り捨て → 2桁目の数字
		int num2 = (bestClearStage - num5 * 10000 - num4 * 1000 - num3 * 100) / 10;
		// 一つ前の桁を切り捨て → 1桁目の数字
		int num1 = bestClearStage - num5 * 10000 - num4 * 1000 - num3 * 100 - num2 * 10;

		// 数値をテキストに変換
		string num5String = string.Format("number2_{0}", num5.ToString());
		// Worked example: 123 gives digits 0, 0, 1, 2, 3, so the five sprites become number2_0,
		// number2_0, number2_1, number2_2 and number2_3.
		string num4String = string.Format("number2_{0}", num4.ToString());
		string num3String = string.Format("number2_{0}", num3.ToString());
		string num2String = string.Format("number2_{0}", num2.ToString());
		string num1String = string.Format("number2_{0}", num1.ToString());

		// スプライトに適用
		m_num10000Sprite.SetSprite(num5String);
		// A value of 100000 or more leaves num5 at 10 or higher, producing a name such as
		// number2_10.
		m_num1000Sprite.SetSprite(num4String);
		m_num100Sprite.SetSprite(num3String);
		m_num10Sprite.SetSprite(num2String);
		m_num1Sprite.SetSprite(num1String);

		// 一万の位が0でなければ全桁を表示
		if(num5 != 0) 
		{
		}
		// 千の位から表示
		else if(num4 != 0) 
		{
			// The branches only deactivate sprites; nothing in this method turns one back on.
			m_num10000Sprite.gameObject.SetActive(false);
		}
		// 百の位から表示
		else if(num3 != 0) 
		{
			// The 123 example lands here, leaving 1, 2 and 3 visible.
			m_num10000Sprite.gameObject.SetActive(false);
			m_num1000Sprite.gameObject.SetActive(false);
		}
		// 十の位から表示
		else if(num2 != 0) 
		{
			m_num10000Sprite.gameObject.SetActive(false);
			m_num1000Sprite.gameObject.SetActive(false);
			m_num100Sprite.gameObject.SetActive(false);
		}
		// 一の位のみ表示
		else 
		{
			// Zero reaches this branch too, so a best of 0 shows a single 0 in the ones place.
			m_num10000Sprite.gameObject.SetActive(false);
			m_num1000Sprite.gameObject.SetActive(false);
			m_num100Sprite.gameObject.SetActive(false);
			m_num10Sprite.gameObject.SetActive(false);
		}
	}
}

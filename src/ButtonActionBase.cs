using UnityEngine;

/// <summary>
/// ボタンのアクションベースクラス
/// </summary>
public class ButtonActionBase : MonoBehaviour
{
	/// <summary>
	/// Seconds counted up by Time.deltaTime while the touch sound plays.
	/// </summary>
	protected float m_currentTime = 0;

	/// <summary>
	/// Set on touch; subclasses poll it in Update until the delay has passed.
	/// </summary>
	protected bool m_isButtonTouch = false;

	/// <summary>
	/// ボタンタッチ時、再生するアクション関数
	/// </summary>
	protected virtual void ButtonAction()
	{
	}

	/// <summary>
	/// アニメーション再生後、別シーンに遷移するアクション
	/// </summary>
	/// <param name="_delayTime">Delay time.</param>
	protected virtual void WaitForAudio(float _delayTime)
	{
	}
}

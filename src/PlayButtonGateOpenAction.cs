using UnityEngine;

/// <summary>
/// ゲート解放ボタンを押した時の処理
/// </summary>
public class PlayButtonGateOpenAction : ButtonActionBase
{
	/// <summary>
	/// ゲーム管理クラス
	/// </summary>
	private PlayManager m_playManager;

	/// <summary>
	/// 制限時間管理クラス
	/// </summary>
	private PlayTimeText m_timeText;

	/// <summary>
	/// ハンドルアニメーション管理コンポーネント
	/// </summary>
	private Animator m_handleAnimator;
	
	/// <summary>
	/// ゲート解放ボタンの管理コンポーネント
	/// </summary>
	public tk2dSpriteAnimator m_animator;

	void Start()
	{
		// Looked up once; PlayManager and PlayTimeText must be in the scene at Start.
		m_playManager = GameObject.FindObjectOfType(typeof(PlayManager)) as PlayManager;
		m_timeText = GameObject.FindObjectOfType(typeof(PlayTimeText)) as PlayTimeText;
		m_handleAnimator = GetComponent<Animator>();
		// Disabled so the handle animation starts only on PlayAction.
		m_handleAnimator.enabled = false;
	}
	
	/// <summary>
	/// ゲート解放ボタンタッチ時の処理
	/// </summary>
	public void PlayAction()
	{
		DataManager.instance.CanTouch = false;

		// 制限時間のカウント停止
		m_timeText.IsTimeCurrent = false;

		// BMプレイゲームスタートフラグON
		m_playManager.SetState((int)PlayManager.STATE.MOVE);

		// ゲートオープンアニメーションスタート
		m_animator.Play("GateOpen");
		
		// ハンドルオープンアニメーションスタート
		m_handleAnimator.enabled = true;
	}
	
	/// <summary>
	/// ボタンを押したときのアクション処理
	/// </summary>
	protected override void ButtonAction() 
	{
		// Unlike the other buttons, acts immediately without waiting for a sound.
		PlayAction();
	}
}

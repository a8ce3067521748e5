/*
 * Represents one of the two stage-select windows. It decides whether this window starts visible
 * and fills its buttons with stage numbers for WindowPage.
 */
using UnityEngine;

public class StagePageWindow : MonoBehaviour {

	public string WindowState { get; set;}
	public int WindowPage { get; set;}

	//버튼과 클리어 표시는 윈도우 활성화시 일괄 갱신
	public ButtonSelectStageAction[] m_buttonSelectStageActions;

	// Use this for initialization
	void Start () {
		// The parity of the saved page picks the visible window: an even page shows
		// StageButtonWindow_2, and an odd page shows StageButtonWindow_1.
		if(DataManager.instance.StagePage % 2 == 0)
		{
			if(gameObject.name == "StageButtonWindow_1")
			{
				WindowState = "None";
			}
			if(gameObject.name == "StageButtonWindow_2")
			{
				WindowState = "View";
			}
		}
		else if(DataManager.instance.StagePage % 2 == 1)
		{
			if(gameObject.name == "StageButtonWindow_1")
			{
				WindowState = "View";
			}
			if(gameObject.name == "StageButtonWindow_2")
			{
				WindowState = "None";
			}
		}
		// WindowPage has already been set by StageTouchCtrl's Awake, which runs before this Start.
		SetButtonNum();
	}

	public void SetButtonNum(){
		int windowNum = m_buttonSelectStageActions.Length;
		for(int i =0; i<windowNum;++i)
		{
			m_buttonSelectStageActions[i].SetStageNo(WindowPage);
		}
	}
}

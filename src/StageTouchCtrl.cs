using UnityEngine;
using System.Collections;

/// <summary>
/// Pages through stage pages 1 to 10 by swiping, using two windows that swap places. The
/// backgrounds change every two pages. A tap only counts as a button press when no swipe happened
/// between touch down and release.
/// </summary>
public class StageTouchCtrl : MonoBehaviour {
	/* 처음 바로 그냥 보이지 않고 조금씩 움직이면서 보이게
	 */
	public GameObject m_pageWindow1Obj;
	public GameObject m_pageWindow2Obj;

	//넘어갔을때 뒷배경 바껴야 함
	public GameObject[] m_backObjs;

	//뷰는 1과 2만 있으면 됨
	StagePageWindow m_stagePageWindow1;
	StagePageWindow m_stagePageWindow2;

	//슬라이드
	public StageSlide m_stageSlide;
	
	//현재 페이지 확인
	int m_currentPage = 1;
	int m_currentBackPage = 1;
	
	float m_beganPosX;
	float m_endPosX;
	
	Vector3 m_pageMoveDirection = Vector3.zero;

	bool m_isDown;
	
	//애니메이션 체크
	bool m_isAnimation;
	
	void Awake () {
		m_currentPage = 1;
		m_currentBackPage = 1;
		m_stagePageWindow1 = m_pageWindow1Obj.GetComponent<StagePageWindow>();
		m_stagePageWindow2 = m_pageWindow2Obj.GetComponent<StagePageWindow>();
		//뷰에 넣어줌
		m_stagePageWindow1.WindowPage = m_currentPage;
		// Window 2 starts out holding the page after window 1, ready for the first swipe to the
		// right.
		m_stagePageWindow2.WindowPage = m_currentPage+1;
	}
	
	void Update () {
		if(Input.touchCount > 0 && DataManager.instance.CanTouch && !m_isAnimation)
		{
			Touch sceneTouch = Input.GetTouch(0);
			if(sceneTouch.phase == TouchPhase.Moved)
			{
				// The check uses the per-frame drag delta, so a slow drag under 10 pixels per
				// frame never turns the page.
				if(sceneTouch.deltaPosition.x >= 10f)
				{
					//1이면 안됨, 1이 아닐때
					if(m_stagePageWindow1.WindowPage == GameConsts.MIN_PAGE && m_stagePageWindow1.WindowState == "View")
					{
						//감지없음
					}
					else
					{
						// Touch stays blocked until the tween coroutine, or a move refused at the page
						// bound, clears this flag. Clearing m_isDown cancels the pending tap.
						m_isAnimation = true;
						m_isDown = false;
						GoToLeftPage();
					}
				} 
				else if(sceneTouch.deltaPosition.x <= -10f)
				{
					//10이면 안됨 10이 아닐때
					if(m_stagePageWindow2.WindowPage == GameConsts.MAX_PAGE && m_stagePageWindow2.WindowState == "View")
					{
						//감지없음
					}
					else
					{
						m_isAnimation = true;
						m_isDown = false;
						GoToRightPage();
					}
				}
			}
			else if(sceneTouch.phase == TouchPhase.Ended)
			{
				if(m_isDown)
				{
					// Uses the mouse position, which Unity maps to the first touch on mobile.
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit;
					if (Physics.Raycast(ray, out hit,Mathf.Infinity))
					{
						if(hit.collider != null)
						{
							if(hit.transform.CompareTag("Button"))
							{
								hit.collider.gameObject.SendMessage("ButtonAction");
							}
						}
					}
				}
				m_isDown = false;
			}
			else if(sceneTouch.phase == TouchPhase.Began)
			{
				m_isDown = true;	
			}
		}
	}
	
	void GoToLeftPage()
	{
		// Page 1 is the lower bound. Without this, the first-page swipe guard above could still
		// let the page index go below 1.
		if(m_currentPage > GameConsts.MIN_PAGE)
		{
			//페이지 넘어가는 방향
			m_pageMoveDirection = Vector3.left;
			//첫번때가보이면
			if(m_stagePageWindow1.WindowState == "View")
			{
				//왼쪽으로 밀림
				m_pageWindow2Obj.transform.position = m_pageWindow1Obj.transform.position - new Vector3(GameConsts.PAGE_GAP, 0f, 0f) ;
				//이동 시작
				//원래 UI떠있던거 물러감
				HidePage(m_pageWindow1Obj);

				//이렇게 하는이유는 다음 페이지가 UI Window 2 배경 보여줘야하기 때문
				//UI에서 배경 이동시키는 스크립트

				//실제로 갱신해주는 시간
				m_currentPage--;
				//페이지가 한장넘어갈때!!
				//뒤에 배경오브젝트에 넣어주어야 하기 때문에
				if(m_currentPage == 2 || m_currentPage == 4 || m_currentPage == 6 || m_currentPage == 8)
				{
					//현재 Back 페이지가 빠짐
					HideBackPage(m_backObjs[m_currentBackPage-1]);
					//2 4 6 8일때 -1줌
					m_currentBackPage--;
					//나타내줌
					ShowBackPage(m_backObjs[m_currentBackPage-1]);
				}

				ShowPage(m_pageWindow2Obj);
				// The incoming window is given its page number only after the tweens have started.
				// Its buttons refresh in the same frame, so the new numbers are visible as it
				// slides in.
				m_stageSlide.SetActiveSlide(m_currentPage);
			
				//윈도우 활성화 : on/off
				m_stagePageWindow1.WindowState = "None";
				m_stagePageWindow2.WindowState = "View";
			
				//들어가 있는 숫자 갱신
				m_stagePageWindow1.WindowPage = m_currentPage + 1;
				m_stagePageWindow2.WindowPage = m_currentPage;
			
				//실제로 숫자 안에 넣어줘야함
				m_stagePageWindow1.SetButtonNum();
				m_stagePageWindow2.SetButtonNum();
			}
			//두번째 보이면
			else if(m_stagePageWindow2.WindowState == "View")
			{
				//이동 시작
				//원래 UI떠있던거 물러감
				m_pageWindow1Obj.transform.position = m_pageWindow2Obj.transform.position - new Vector3(GameConsts.PAGE_GAP, 0f, 0f);
				HidePage(m_pageWindow2Obj);

					m_currentPage--;
				//뒤에 배경오브젝트에 넣어주어야 하기 때문에
				if(m_currentPage == 2 || m_currentPage == 4 || m_currentPage == 6 || m_currentPage == 8)
				{
					//현재 Back 페이지가 빠짐
					HideBackPage(m_backObjs[m_currentBackPage-1]);
					//2 4 6 8일때 -1줌
					m_currentBackPage--;
					//나타내줌
					ShowBackPage(m_backObjs[m_currentBackPage-1]);
				}
				
				ShowPage(m_pageWindow1Obj);
				//슬라이드 처리
				m_stageSlide.SetActiveSlide(m_currentPage);
				
				//윈도우 활성화 : on/off
				m_stagePageWindow1.WindowState = "View";
				m_stagePageWindow2.WindowState = "None";
				
				//들어가 있는 숫자 갱신
				m_stagePageWindow1.WindowPage = m_currentPage;
				m_stagePageWindow2.WindowPage = m_currentPage + 1;
				
				//실제로 숫자 안에 넣어줘야함
				m_stagePageWindow1.SetButtonNum();
				m_stagePageWindow2.SetButtonNum();
			}
		}
		else
		{
			// No tween starts at the bound, so touch is given back here.
			m_isAnimation = false;
		}
	}
	
	void GoToRightPage()
	{
		// Page 10 is the upper bound, matching the 10 slide dots and the 30 stages per page.
		if(m_currentPage < GameConsts.MAX_PAGE)
		{
			print("Right Move");
			m_pageMoveDirection = Vector3.right;
			//첫번째가 보이면
			if(m_stagePageWindow1.WindowState == "View")
			{
				print("Current View Page is Window 1");
				m_pageWindow2Obj.transform.position = m_pageWindow1Obj.transform.position + new Vector3(GameConsts.PAGE_GAP, 0f, 0f);
				HidePage(m_pageWindow1Obj);

				//동작
				m_currentPage++;
				//뒤에 배경오브젝트에 넣어주어야 하기 때문에
				if(m_currentPage == 3 || m_currentPage == 5 || m_currentPage == 7 || m_currentPage == 9)
				{
					//현재 Back 페이지가 빠짐
					HideBackPage(m_backObjs[m_currentBackPage-1]);
					m_currentBackPage++;
					//나타내줌
					ShowBackPage(m_backObjs[m_currentBackPage-1]);
				}
				
				ShowPage(m_pageWindow2Obj);
				m_stageSlide.SetActiveSlide(m_currentPage);
				
				m_stagePageWindow1.WindowState = "None";
				m_stagePageWindow2.WindowState = "View";
				
				m_stagePageWindow1.WindowPage = m_currentPage - 1;
				m_stagePageWindow2.WindowPage = m_currentPage ;
				
				m_stagePageWindow1.SetButtonNum();
				m_stagePageWindow2.SetButtonNum();
			}
			//두번재가 보이면
			else if(m_stagePageWindow2.WindowState == "View")
			{
				print("Current View Page is Window 2");
				
				m_pageWindow1Obj.transform.position = m_pageWindow2Obj.transform.position + new Vector3(GameConsts.PAGE_GAP, 0f, 0f);
				HidePage(m_pageWindow2Obj);

				m_currentPage++;
				//뒤에 배경오브젝트에 넣어주어야 하기 때문에
				if(m_currentPage == 3 || m_currentPage == 5 || m_currentPage == 7 || m_currentPage == 9)
				{
					//현재 Back 페이지가 빠짐
					HideBackPage(m_backObjs[m_currentBackPage-1]);
					m_currentBackPage++;
					//나타내줌
					ShowBackPage(m_backObjs[m_currentBackPage-1]);
				}
				
				ShowPage(m_pageWindow1Obj);
				m_stageSlide.SetActiveSlide(m_currentPage);
				
				m_stagePageWindow1.WindowState = "View";
				m_stagePageWindow2.WindowState = "None";
				
				m_stagePageWindow1.WindowPage = m_currentPage;
				m_stagePageWindow2.WindowPage = m_currentPage - 1;
				
				m_stagePageWindow1.SetButtonNum();
				m_stagePageWindow2.SetButtonNum();
			}
		}
		else
		{
			// No tween starts at the bound, so touch is given back here.
			m_isAnimation = false;
		}
	}
	
	//페이지 오브젝트 변경 
	IEnumerator TweenAnimationMove(Transform _transform, float _time, Vector3 _toPos, Vector3 _toScale, float _toRotation){
		Vector3 fromPos = _transform.position;
		Vector3 fromScale = _transform.localScale;
		Vector3 euler = _transform.eulerAngles;
		float fromRotation = euler.z;
		
		//애니메이션 시작
		
		float t = 0f;
		while(t < _time)
		{
			float nt = Mathf.Clamp01(t/_time);
			nt = Mathf.Sin(nt*Mathf.PI*0.5f);
			
			_transform.localPosition = Vector3.Lerp(fromPos, _toPos, nt);
			_transform.localScale = Vector3.Lerp(fromScale, _toScale, nt);
			
			euler.z = Mathf.Lerp(fromRotation, _toRotation, nt);
			_transform.localEulerAngles = euler;
			
			yield return 0;
			//itween과 동일
			t += tk2dUITime.deltaTime;
		}
		
		//애니메이션 종료
		euler.z = _toRotation;
		_transform.localPosition = _toPos;
		_transform.localScale = _toScale;
		_transform.localEulerAngles = euler;
		
		//터치 가능
		m_isAnimation = false;
		
	}
	
	
	public void ShowPage(GameObject _page){
		Transform transform = _page.transform;
		//먼저 들어감
		transform.localPosition = m_pageMoveDirection * GameConsts.PAGE_GAP;
		transform.localScale = Vector3.one;
		transform.localEulerAngles = Vector3.zero;
		StartCoroutine(TweenAnimationMove(transform,0.3f,Vector3.zero, Vector3.one, 0f));
	}
	
	public void HidePage(GameObject _page){
		Transform transform = _page.transform;
		//나갈때는 이렇게
		StartCoroutine(TweenAnimationMove(transform,0.3f,m_pageMoveDirection * GameConsts.PAGE_GAP * -1f, Vector3.one, 0f));
	}
	
	public void ShowBackPage(GameObject _page){
		Transform transform = _page.transform;
		//먼저 들어감
		transform.localPosition = m_pageMoveDirection * GameConsts.PAGE_GAP;
		transform.localScale = Vector3.one;
		transform.localEulerAngles = Vector3.zero;
		StartCoroutine(TweenAnimationMove(transform,0.3f,Vector3.zero, Vector3.one, 0f));
	}
	
	public void HideBackPage(GameObject _page){
		Transform transform = _page.transform;
		//나갈때는 이렇게
		StartCoroutine(TweenAnimationMove(transform,0.3f,m_pageMoveDirection * GameConsts.PAGE_GAP * -1f, Vector3.one, 0f));
	}
}

using UnityEngine;

public class TitleTouchCtrl : MonoBehaviour
{
	private void Update()
	{
		// 터치 함수
		if (Input.GetMouseButtonUp(0)&&DataManager.instance.CanTouch)
		{
			// 터치시 터치한 2D 좌표로 raycast
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// 만들어질 레이캐스트
			RaycastHit hit;
			// 레이캐스트를 인식했을때 "Button" 태그 인식시 ButtonAction 함수 호출
			if( Physics.Raycast( ray, out hit, Mathf.Infinity ) )
				if(hit.collider!=null && hit.transform.CompareTag("Button"))
				{
					// SendMessage reaches ButtonAction by name even though it is protected. If
					// nothing receives it, Unity logs an error.
					hit.collider.gameObject.SendMessage("ButtonAction");
				}
		}
	}
}

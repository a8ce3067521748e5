/*
 * Raycasts each mouse-up while DataManager allows touch. A hit cell rotates, and a hit button
 * receives a ButtonAction message. Each kind of target can be turned off on its own with
 * CanCellTouch and CanButtonTouch.
 */
using UnityEngine;

public class PlayTouchCtrl : MonoBehaviour {

	public bool CanCellTouch { get; set;}
	public bool CanButtonTouch { get; set;}

	public PlayTouchEffact m_touchEffact;

	// Use this for initialization
	void Start () {
		CanCellTouch = true;
		CanButtonTouch = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0) && DataManager.instance.CanTouch)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				//Cell
				if(hit.collider != null)
				{
					if(hit.transform.CompareTag("Cell") && CanCellTouch)
					{
						// Cells of type 7 still rotate, but they get no spin effect at the touch
						// point.
						if(hit.transform.GetComponent<PlayCell>().CellType != 7)
						{
							m_touchEffact.RotatePlay(hit.transform.position);
						}
						hit.transform.GetComponent<PlayCell>().RotateCell();
					}
					if(hit.transform.CompareTag("Button") && CanButtonTouch)
					{
						// SendMessage reaches the ButtonAction override of whichever button script
						// sits on the hit object.
						hit.collider.gameObject.SendMessage("ButtonAction");
					}
				}
			}
		}
	}
}

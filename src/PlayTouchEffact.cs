using UnityEngine;

/// <summary>
/// A single shared spin effect, moved onto whichever cell was tapped. It spins at 720 degrees per
/// second clockwise until RotateStop.
/// </summary>
public class PlayTouchEffact : MonoBehaviour {

	//방향전환
	//히트에서 나온 포지션을 참조해서 포지션 확인
	bool m_canRotate;
	// Use this for initialization
	void Start () {
		m_canRotate = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(m_canRotate)
		{
			transform.Rotate(Vector3.forward * -720f * Time.deltaTime);
		}
	}

	public void RotatePlay(Vector3 _effactPos)
	{
		// A z of -8 keeps it in front of the cells.
		transform.position = new Vector3(_effactPos.x,_effactPos.y, -8f);
		m_canRotate = true;
	}

	public void RotateStop()
	{
		m_canRotate = false;
		// Parks the effect far off screen instead of disabling it, and resets the angle so the
		// next spin starts level.
		transform.position = new Vector3(1000f,1000f, 0f);
		transform.eulerAngles = Vector3.zero;
	}
}

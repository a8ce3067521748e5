/*
 * Fits the camera viewport to a centred 9:16 area at start-up. It cuts the height on screens
 * narrower than 9:16 and the width on wider ones, and leaves the rect unchanged on an exact match.
 */
using UnityEngine;

public class ScreenManager : MonoBehaviour
{
	private Camera m_camera;

	private float m_rectX;
	private float m_rectY;
	private float m_rectW = 1f;
	private float m_rectH = 1f;

	private float m_nativeWidth = 9;
	private float m_nativeHeight = 16;
	
	private void Awake()
	{
		m_camera = GetComponent<Camera>();
		if(m_nativeWidth / m_nativeHeight > (float) Screen.width / (float) Screen.height)
		{
			// For example, on a 1080×2400 screen, 1080/9×16 gives 1920 rows of fitting height, so
			// rectH = 1920/2400 = 0.8 and rectY = 0.1.
			m_rectH = (Screen.width / m_nativeWidth * m_nativeHeight) / Screen.height;
			m_rectY = (1- m_rectH) / 2f;
			m_camera.rect = new Rect(m_rectX, m_rectY, m_rectW, m_rectH);
		}
		else if(m_nativeWidth / m_nativeHeight < (float) Screen.width / (float) Screen.height)
		{
			m_rectW = (Screen.height / m_nativeHeight * m_nativeWidth) / Screen.width;
			m_rectX = (1- m_rectW) / 2f;
			m_camera.rect = new Rect(m_rectX, m_rectY, m_rectW, m_rectH);
		}
		else
		{
		}
	}
}

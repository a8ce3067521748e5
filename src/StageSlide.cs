/*
 * Shows which stage page is current by lighting one slide indicator and dimming the others. The
 * first indicator starts lit.
 */
using UnityEngine;

public class StageSlide : MonoBehaviour {
	
	public tk2dSprite[] m_slides;

	void Start () {
		int length = m_slides.Length;
		for(int i = 0; i<length; ++i)
		{
			if(i == 0)
			{
				m_slides[i].SetSprite("slide_active");
			}
			else
			{
				m_slides[i].SetSprite("slide_inactive");
			}
		}
	}
	
	public void SetActiveSlide(int _currentPage)
	{
		//_currentPage-1이 0부터 9까지라고 가정
		int length = m_slides.Length;
		for(int i = 0; i<length; ++i)
		{
			// _currentPage is 1-based, so page 3 lights index 2. A page outside the array's range
			// leaves every indicator inactive.
			if(i == (_currentPage-1))
			{
				m_slides[_currentPage-1].SetSprite("slide_active");
			}
			else
			{
				m_slides[i].SetSprite("slide_inactive");
			}
		}
	}
}

/*
 * Represents one rotatable pipe tile on the play board. When RotateCell is called it blocks input,
 * lifts the tile to z -1 and records the type the tile will become; Update then turns the tile
 * clockwise a quarter turn over several frames. When the turn is done it writes the new type into
 * the PlayStageCell array at CellNum, swaps to the matching pipe sprite, resets rotation and
 * depth, tells PlayTouchEffact that the rotation stopped and re-enables touch. Types 1, 2, 4 and 3
 * cycle into one another, while 5 and 6 swap.
 */
using UnityEngine;

public class PlayCell : MonoBehaviour 
{
	private PlayStageCell m_stageCell;
	private PlayTouchEffact m_touchEffact;

	/// <summary>
	/// Index of this tile in the PlayStageCell array, used with Set(int, char) when a rotation
	/// finishes.
	/// </summary>
	public int CellNum { get; set; }
	/// <summary>
	/// Current pipe type; only 1 to 6 have rotation behavior, and any other value makes RotateCell
	/// and Update do nothing.
	/// </summary>
	public int CellType { get; set; }
	private bool m_isRotating = false;
	/// <summary>
	/// Type recorded by RotateCell and adopted when the turn completes.
	/// </summary>
	private int m_nextCellType;
	/// <summary>
	/// Negative z rotation per second, so the tile turns clockwise at 180 degrees per second, a
	/// quarter turn in about half a second.
	/// </summary>
	private float m_rotationDirection = -1;
	private float m_rotationSpeed = 180;

	private tk2dSprite m_pipeSprite;

	void Start()
	{
		// Looked up by type once at Start, so both objects must already exist in the scene by
		// then.
		m_stageCell = GameObject.FindObjectOfType(typeof(PlayStageCell)) as PlayStageCell;
		m_touchEffact = GameObject.FindObjectOfType(typeof(PlayTouchEffact)) as PlayTouchEffact;
		m_pipeSprite = GetComponent<tk2dSprite>();
	}

	void Update()
	{
		if(m_isRotating == true) 
		{
			switch(CellType) 
			{
				case 1:
				{
					// 90度回転
					float angle = transform.rotation.eulerAngles.z;
					// 回転角度が90度に達していないならば
					if(angle == 0 || 359.9f >= angle && angle > 270) 
					{
						// 回転
						angle += m_rotationDirection * m_rotationSpeed * Time.deltaTime;
						// eulerAngles.z reads back in the range 0 to 360, so the check passes at
						// the starting 0 and then while the reading stays above 270. Example at 60
						// fps: 0 becomes -3, read back as 357, then 354 and so on; once a step
						// brings it to 270 or below (about 30 frames) the else branch ends the
						// turn.
						transform.rotation = Quaternion.Euler(Vector3.forward * angle);
					}
					// 回転角度が終了合図ならば
					else
					{
						m_isRotating = false;
						
						m_touchEffact.RotateStop();
						// 配列の中身も切り替え
						CellType = m_nextCellType;
						
						// The char written and the sprite name must match the m_nextCellType set
						// in RotateCell; each case hard-codes the same value, so change them
						// together.
						m_stageCell.Set(CellNum, '2');
						m_pipeSprite.SetSprite("pipe_2");
						// Drops the tile back to z 0 after RotateCell lifted it to -1, and clears
						// the quarter turn because the new sprite already shows the rotated pipe.
						transform.position = new Vector3(transform.position.x, transform.position.y, 0);
						transform.eulerAngles = new Vector3(0, 0, 0);
						// Re-enables touch that RotateCell turned off.
						DataManager.instance.CanTouch = true;
					}
					break;
				}
					
				// Cases 2 to 6 repeat case 1 and differ only in the type written: here 2 becomes
				// 4.
				case 2:
				{
					// 90度回転
					float angle = transform.rotation.eulerAngles.z;
					// 回転角度が90度に達していないならば
					if(angle == 0 || 359.9f >= angle && angle > 270) 
					{
						// 回転
						angle += m_rotationDirection * m_rotationSpeed * Time.deltaTime;
						transform.rotation = Quaternion.Euler(Vector3.forward * angle);
					}
					// 回転角度が終了合図ならば
					else
					{
						m_isRotating = false;
						
						m_touchEffact.RotateStop();
						// 配列の中身も切り替え
						CellType = m_nextCellType;
						
						m_stageCell.Set(CellNum, '4');
						m_pipeSprite.SetSprite("pipe_4");
						transform.position = new Vector3(transform.position.x, transform.position.y, 0);
						transform.eulerAngles = new Vector3(0, 0, 0);
						DataManager.instance.CanTouch = true;
					}
					break;
				}
					
				// 3 becomes 1, closing the 1-2-4-3 cycle.
				case 3:
				{
					// 90度回転
					float angle = transform.rotation.eulerAngles.z;
					// 回転角度が90度に達していないならば
					if(angle == 0 || 359.9f >= angle && angle > 270) 
					{
						// 回転
						angle += m_rotationDirection * m_rotationSpeed * Time.deltaTime;
						transform.rotation = Quaternion.Euler(Vector3.forward * angle);
					}
					// 回転角度が終了合図ならば
					else
					{
						m_isRotating = false;
						
						m_touchEffact.RotateStop();
						// 配列の中身も切り替え
						CellType = m_nextCellType;
						
						m_stageCell.Set(CellNum, '1');
						m_pipeSprite.SetSprite("pipe_1");
						transform.position = new Vector3(transform.position.x, transform.position.y, 0);
						transform.eulerAngles = new Vector3(0, 0, 0);
						DataManager.instance.CanTouch = true;
					}
					break;
				}
					
				case 4:
				{
					// 90度回転
					float angle = transform.rotation.eulerAngles.z;
					// 回転角度が90度に達していないならば
					if(angle == 0 || 359.9f >= angle && angle > 270) 
					{
						// 回転
						angle += m_rotationDirection * m_rotationSpeed * Time.deltaTime;
						transform.rotation = Quaternion.Euler(Vector3.forward * angle);
					}
					// 回転角度が終了合図ならば
					else
					{
						m_isRotating = false;
						
						m_touchEffact.RotateStop();
						// 配列の中身も切り替え
						CellType = m_nextCellType;
						
						m_stageCell.Set(CellNum, '3');
						m_pipeSprite.SetSprite("pipe_3");
						transform.position = new Vector3(transform.position.x, transform.position.y, 0);
						transform.eulerAngles = new Vector3(0, 0, 0);
						DataManager.instance.CanTouch = true;
					}
					break;
				}
					
				// Types 5 and 6 form their own two-step cycle: 5 becomes 6.
				case 5:
				{
					// 90度回転
					float angle = transform.rotation.eulerAngles.z;
					// 回転角度が90度に達していないならば
					if(angle == 0 || 359.9f >= angle && angle > 270) 
					{
						// 回転
						angle += m_rotationDirection * m_rotationSpeed * Time.deltaTime;
						transform.rotation = Quaternion.Euler(Vector3.forward * angle);
					}
					// 回転角度が終了合図ならば
					else
					{
						m_isRotating = false;
						
						m_touchEffact.RotateStop();
						// 配列の中身も切り替え
						CellType = m_nextCellType;
						
						m_stageCell.Set(CellNum, '6');
						m_pipeSprite.SetSprite("pipe_6");
						transform.position = new Vector3(transform.position.x, transform.position.y, 0);
						transform.eulerAngles = new Vector3(0, 0, 0);
						DataManager.instance.CanTouch = true;
					}
					break;
				}
					
				// 6 returns to 5.
				case 6:
				{
					// 90度回転
					float angle = transform.rotation.eulerAngles.z;
					// 回転角度が90度に達していないならば
					if(angle == 0 || 359.9f >= angle && angle > 270) 
					{
						// 回転
						angle += m_rotationDirection * m_rotationSpeed * Time.deltaTime;
						transform.rotation = Quaternion.Euler(Vector3.forward * angle);
					}
					// 回転角度が終了合図ならば
					else
					{
						m_isRotating = false;
						
						m_touchEffact.RotateStop();
						// 配列の中身も切り替え
						CellType = m_nextCellType;
						
						m_stageCell.Set(CellNum,'5');
						m_pipeSprite.SetSprite("pipe_5");
						transform.position = new Vector3(transform.position.x, transform.position.y, 0);
						transform.eulerAngles = new Vector3(0, 0, 0);
						DataManager.instance.CanTouch = true;
					}
					break;
				}
			}
		}
	}

	//--------------------------------------------------------------------------
	/// <summary>
	/// セルをローテートする
	/// </summary>
	public void RotateCell()
	{
		// Types outside 1 to 6 match no case, so touch stays enabled and nothing rotates.
		switch(CellType) 
		{
			case 1:
			{
				// Input stays blocked from here until Update finishes the turn.
				DataManager.instance.CanTouch = false;
				// レイヤーを変更
				transform.position = new Vector3(transform.position.x, transform.position.y, -1);
				// 回転後のセルタイプ
				m_nextCellType = 2;
				// 回転スタート
				m_isRotating = true;
			}
			break;
				
			case 2:
			{
				DataManager.instance.CanTouch = false;
				// レイヤーを変更
				transform.position = new Vector3(transform.position.x, transform.position.y, -1);
				// 回転後のセルタイプ
				m_nextCellType = 4;
				// 回転スタート
				m_isRotating = true;
			}
			break;
				
			case 3:
			{
				DataManager.instance.CanTouch = false;
				// レイヤーを変更
				transform.position = new Vector3(transform.position.x, transform.position.y, -1);
				// 回転後のセルタイプ
				m_nextCellType = 1;
				// 回転スタート
				m_isRotating = true;
			}
			break;
				
			case 4:
			{
				DataManager.instance.CanTouch = false;
				// レイヤーを変更
				transform.position = new Vector3(transform.position.x, transform.position.y, -1);
				// 回転後のセルタイプ
				m_nextCellType = 3;
				// 回転スタート
				m_isRotating = true;
			}
			break;
				
			case 5:
			{
				DataManager.instance.CanTouch = false;
				// レイヤーを変更
				transform.position = new Vector3(transform.position.x, transform.position.y, -1);
				// 回転後のセルタイプ
				m_nextCellType = 6;
				// 回転スタート
				m_isRotating = true;
			}
			break;
				
			case 6:
			{
				DataManager.instance.CanTouch = false;
				// レイヤーを変更
				transform.position = new Vector3(transform.position.x, transform.position.y, -1);
				// 回転後のセルタイプ
				m_nextCellType = 5;
				// 回転スタート
				m_isRotating = true;
			}
			break;
		}
	}
}

/*
 * Moves the player sprite through the pipe grid and ends the stage. Each trigger contact with a
 * cell looks up the exit direction in DIRECTION_TABLE and records the entry direction and the cell
 * centre. PlayManager calls Move(true) every frame in MOVE, and Move walks the player along that
 * path, turning at corner cells once the centre is reached. A blocked exit, from a dead-end cell
 * or a wall, leads to GameOver, while touching the end cell leads to GameClear; both report
 * through PlayManager.SetState.
 */
using UnityEngine;

public class PlayPlayerCtrl : MonoBehaviour
{
    /*=====================================================
    private variables
    =====================================================*/
    // 참조 변수
    private PlayManager m_playManager;

    /// <summary>
    /// Counts Move(true) calls; the player stays still until this reaches MOVING_TIME, which is 60
    /// calls.
    /// </summary>
    private int m_moveTime;
    private int MOVING_TIME = 60;

    // parent의 참조 변수
    private PlayStageCell m_stageCell;
    private tk2dSpriteAnimator m_playerAnimator;

    /// <summary>
    /// Units moved per Move call; the step is not scaled by Time.deltaTime, so the speed follows
    /// the frame rate.
    /// </summary>
    private float m_playerSpeed = 10f;

    /// <summary>
    /// Directions are 0 right, 1 down, 2 left and 3 up, as the straight-ahead switch in Move
    /// applies them; 4 means there is no exit.
    /// </summary>
    private int m_playerDirection;
    private int m_playerBeforeDirection;
    private int m_playerNextDirection;
    private int m_currentCellType;
    private Vector3 m_currentCellPosition;
    /// <summary>
    /// Indexed as [cell type, entry direction] to give the exit direction. Example: cell 1 entered
    /// moving left (2) exits down (1), entered moving up (3) exits right (0), and every other entry
    /// gives 4. Cell 0 blocks every entry, 5 passes only left and right, 6 passes only up and down,
    /// and 7 passes straight through in any direction.
    /// </summary>
    private int[,] DIRECTION_TABLE = {{4, 4, 4, 4}, // Cell_0
                                        {4, 4, 1, 0}, // Cell_1
                                        {1, 4, 4, 2}, // Cell_2
                                        {4, 0, 3, 4}, // Cell_3
                                        {3, 2, 4, 4}, // Cell_4
                                        {0, 4, 2, 4}, // Cell_5
                                        {4, 1, 4, 3}, // Cell_6
                                        {0, 1, 2, 3}}; // Cell_7
    
    /*=====================================================
    Unity Event
    =====================================================*/
    void Start()
    {
        OnStageStart();
    }

    void OnTriggerEnter(Collider _enter)
    {
        if (_enter.transform.tag == "Cell")
        {
            // PlayCell.CellType must be 0 to 7 to index DIRECTION_TABLE; the previous direction is
            // kept in m_playerBeforeDirection so Move knows which way the player came in.
            m_currentCellType = _enter.gameObject.GetComponent<PlayCell>().CellType;
            m_currentCellPosition = _enter.transform.position;
            m_playerBeforeDirection = m_playerDirection;
            m_playerNextDirection = DIRECTION_TABLE[m_currentCellType, m_playerDirection];
            m_playerDirection = m_playerNextDirection;
        }
        if (_enter.transform.tag == "Wall")
        {
            // A wall only marks the exit as blocked and keeps the current direction, so the next
            // Move call past the start delay triggers GameOver.
            m_playerNextDirection = 4;
        }
        if (_enter.transform.tag == "End")
        {
            GameClear(_enter);
        }
    }


    /*=====================================================
    function
    =====================================================*/
    // 스테이지 시작시
    private void OnStageStart()
    {
        m_playManager = FindObjectOfType(typeof(PlayManager)) as PlayManager;
        // The player starts heading up (3). Until the first cell trigger, m_currentCellType and
        // m_playerNextDirection are both 0, so Move uses the straight-ahead branch and moves up.
        m_playerDirection = 3;
        m_playerAnimator = GetComponent<tk2dSpriteAnimator>();
    }

    // 게임 클리어
    private void GameClear(Collider _enter)
    {
        SoundManager.instance.m_audio.PlayOneShot(SoundManager.instance.m_humanDied, 1.0f, 0f);

        // Move(false) leaves the position and counters unchanged, because Move only acts on true.
        Move(false);
        // Places the player at a fixed position before the end cell is signalled.
        transform.position = new Vector3(-280, 541, -7);
        // PlayCellEnd.HumanDead on the end cell plays its death animation.
        _enter.gameObject.SendMessage("HumanDead");
        m_playManager.SetState((int)PlayManager.STATE.CLEAR);
    }
    // 게임 오버
    private void GameOver()
    {
        SoundManager.instance.m_audio.PlayOneShot(SoundManager.instance.m_zombieDied, 1.0f, 0f);
        m_playerAnimator.Play("Zombie_dead");
        // Leaving MOVE here is what keeps GameOver from firing again on the next frame.
        m_playManager.SetState((int)PlayManager.STATE.GAMEOVER);
    }


    /*=====================================================
    public function
    =====================================================*/
    public void Move(bool _canMove)
    {
        if (_canMove)
        {
            // After the start delay, the blocked-exit check comes first, so a dead end or a wall
            // ends the game before any further step is taken.
            if (m_moveTime < MOVING_TIME)
            {
                m_moveTime++;
            }
            else if (m_playerNextDirection == 4)
            {
                GameOver();
            }
            else if (m_currentCellType == 1)
            {
                // Corner cells keep the player travelling in its entry direction until it reaches
                // the cell centre on that axis, then snap it to the centre and step in the exit
                // direction. Each corner handles exactly the two entry directions whose table exit
                // is not 4.
                if (m_playerBeforeDirection == 2)
                {
                    // Example: entering cell 1 moving left with x = 120 and the centre at x = 100,
                    // two steps of 10 reach 100; from then on x is pinned to 100 and the player
                    // moves down.
                    if (m_currentCellPosition.x < transform.position.x)
                    {
                        transform.position += Vector3.left * m_playerSpeed;
                    }
                    else
                    {
                        transform.position = new Vector3(m_currentCellPosition.x, transform.position.y, transform.position.z);
                        transform.position += Vector3.down * m_playerSpeed;
                    }
                }
                if (m_playerBeforeDirection == 3)
                {
                    if (m_currentCellPosition.y > transform.position.y)
                    {
                        transform.position += Vector3.up * m_playerSpeed;
                    }
                    else
                    {
                        transform.position = new Vector3(transform.position.x, m_currentCellPosition.y, transform.position.z);
                        transform.position += Vector3.right * m_playerSpeed;
                    }
                }
            }
            else if (m_currentCellType == 2)
            {
                if (m_playerBeforeDirection == 0)
                {
                    if (m_currentCellPosition.x > transform.position.x)
                    {
                        transform.position += Vector3.right * m_playerSpeed;
                    }
                    else
                    {
                        transform.position = new Vector3(m_currentCellPosition.x, transform.position.y, transform.position.z);
                        transform.position += Vector3.down * m_playerSpeed;
                    }
                }
                if (m_playerBeforeDirection == 3)
                {
                    if (m_currentCellPosition.y > transform.position.y)
                    {
                        transform.position += Vector3.up * m_playerSpeed;
                    }
                    else
                    {
                        transform.position = new Vector3(transform.position.x, m_currentCellPosition.y, transform.position.z);
                        transform.position += Vector3.left * m_playerSpeed;
                    }
                }
            }
            else if (m_currentCellType == 3)
            {
                if (m_playerBeforeDirection == 1)
                {
                    if (m_currentCellPosition.y < transform.position.y)
                    {
                        transform.position += Vector3.down * m_playerSpeed;
                    }
                    else
                    {
                        transform.position = new Vector3(transform.position.x, m_currentCellPosition.y, transform.position.z);
                        transform.position += Vector3.right * m_playerSpeed;
                    }
                }
                if (m_playerBeforeDirection == 2)
                {
                    if (m_currentCellPosition.x < transform.position.x)
                    {
                        transform.position += Vector3.left * m_playerSpeed;
                    }
                    else
                    {
                        transform.position = new Vector3(m_currentCellPosition.x, transform.position.y, transform.position.z);
                        transform.position += Vector3.up * m_playerSpeed;
                    }
                }
            }
            else if (m_currentCellType == 4)
            {
                if (m_playerBeforeDirection == 0)
                {
                    if (m_currentCellPosition.x > transform.position.x)
                    {
                        transform.position += Vector3.right * m_playerSpeed;
                    }
                    else
                    {
                        transform.position = new Vector3(m_currentCellPosition.x, transform.position.y, transform.position.z);
                        transform.position += Vector3.up * m_playerSpeed;
                    }
                }
                if (m_playerBeforeDirection == 1)
                {
                    if (m_currentCellPosition.y < transform.position.y)
                    {
                        transform.position += Vector3.down * m_playerSpeed;
                    }
                    else
                    {
                        transform.position = new Vector3(transform.position.x, m_currentCellPosition.y, transform.position.z);
                        transform.position += Vector3.left * m_playerSpeed;
                    }
                }
            }
            else
            {
                // Cells 5, 6 and 7, and the stretch before any cell is entered, move straight
                // along m_playerDirection; a cell 0 never gets this far, because its exit of 4
                // sends Move to GameOver first.
                switch (m_playerDirection)
                {
                    case 0:
                        {
                            transform.position += Vector3.right * m_playerSpeed;
                        }
                        break;
                    case 1:
                        {
                            transform.position += Vector3.down * m_playerSpeed;
                        }
                        break;
                    case 2:
                        {
                            transform.position += Vector3.left * m_playerSpeed;
                        }
                        break;
                    case 3:
                        {
                            transform.position += Vector3.up * m_playerSpeed;
                        }
                        break;
                }
            }
        }
    }
}

/*
 * Runs the play scene's per-frame state machine and the end-of-stage result popup. PlayPlayerCtrl
 * pushes CLEAR or GAMEOVER through SetState. Update then records progress once, waits out a delay
 * measured in m_currentTime, and shows PlayResultPopup configured for the mode. It also moves
 * touch from the cells to the buttons and parks the machine in NONE. While in MOVE, Update drives
 * PlayPlayerCtrl.Move every frame, and IsPopup separates the one-time bookkeeping from the delayed
 * popup.
 */
using UnityEngine;

public class PlayManager : MonoBehaviour
{
    /*=====================================================
    enum
    =====================================================*/
    public enum STATE
    {
        NONE = -1,
        STOP,
        THINK,
        MOVE,
        CLEAR,
        GAMEOVER
    }


    /*=====================================================
    singleton
    =====================================================*/
    public static PlayManager instance
    {
        get
        {
            // Lazily finds the scene's PlayManager on first access and caches it; if none exists,
            // it logs an error and returns null, retrying the search on every later access.
            if (s_instance == null)
            {
                s_instance = FindObjectOfType(typeof(PlayManager)) as PlayManager;

                if (s_instance == null)
                {
                    Debug.LogError("Fail to get PlayManager Instance");
                }
            }

            return s_instance;
        }
    }
    private static PlayManager s_instance = null;


    /*=====================================================
    public variables
    =====================================================*/
    public STATE m_currentState;

    // 참조 변수
    public PlayPlayerCtrl m_playerCtrl;
    public PlayTimeText m_timeText;
    public GameObject m_resultBackObj;
    public GameObject m_resultPopupObj;


    /*=====================================================
    private variables
    =====================================================*/
    private float m_currentTime;
    /// <summary>
    /// Seconds, compared against the accumulated Time.deltaTime, before a result popup appears.
    /// </summary>
    private float m_popupDelayTime = 3;

    // 참조 변수
    private PlayResultPopup m_resultPopup;
    private PlayTouchCtrl m_touchCtrl;


    /*=====================================================
    function
    =====================================================*/
    public void SetState(int _state)
    {
        // Callers pass (int)STATE values, as PlayPlayerCtrl does.
        m_currentState = (STATE)_state;
    }


    /*=====================================================
    property
    =====================================================*/
    public bool IsPlay { get; set; }
    public bool IsPopup { get; set; }
    public bool IsGameEnd { get; set; }


    /*=====================================================
    Unity Event
    =====================================================*/
    void Start()
    {
        // 참조 변수
        m_resultPopup = m_resultPopupObj.GetComponent<PlayResultPopup>();
        m_touchCtrl = GetComponent<PlayTouchCtrl>();


        m_currentState = STATE.NONE;
        m_currentTime = 0;

        IsPlay = false;
        IsPopup = false;
        IsGameEnd = false;
    }

    void Update()
    {
        switch (m_currentState)
        {
            case STATE.NONE:
                {
                }
                break;

            case STATE.STOP:
                {
                    // Waits until the player controller reference is assigned before moving on to
                    // THINK.
                    if (m_playerCtrl != null)
                    {
                        m_currentState = STATE.THINK;
                    }
                }
                break;

            case STATE.THINK:
                {
                }
                break;

            case STATE.MOVE:
                {
                    // Called every frame while in MOVE; PlayPlayerCtrl counts its own start delay
                    // and leaves MOVE by setting CLEAR or GAMEOVER.
                    m_playerCtrl.Move(true);
                }
                break;

            case STATE.CLEAR:
                {
                    // The first CLEAR frame does the bookkeeping and sets IsPopup, and later
                    // frames go to ShowClearPopup, so while IsPopup stays true the progress is
                    // recorded once per clear.
                    if (!IsPopup)
                    {
                        if (DataManager.instance.GameMode == "Normal")
                        {
                            // Normal mode only raises ClearStage, and only for stages up to
                            // GameConsts.MAX_STAGE; replaying an earlier stage changes nothing.
                            if (DataManager.instance.ClearStage < DataManager.instance.Stage)
                            {
                                // 최종 클리어 스테이지 갱신
                                if (DataManager.instance.Stage <= GameConsts.MAX_STAGE)
                                {
                                    DataManager.instance.ClearStage = DataManager.instance.Stage;
                                }
                            }
                        }
                        else if (DataManager.instance.GameMode == "Challenge")
                        {
                            // Challenge mode saves the elapsed time and makes the finished stage
                            // the last cleared one. It then advances the current stage and the
                            // AppManager level together and reports the score.
                            DataManager.instance.ChallengeTime = m_timeText.CurrentTime;
                            DataManager.instance.ChallengeLastClearStage = DataManager.instance.ChallengeCurrentStage;
                            AppManager.instance.maxLevel = AppManager.instance.currentLevel;
                            DataManager.instance.ChallengeCurrentStage++;
                            AppManager.instance.currentLevel++;

                            AppManager.instance.ReportScore();
                        }

                        IsPopup = true;
                    }
                    else
                    {
                        ShowClearPopup();
                    }
                }
                break; 

            case STATE.GAMEOVER:
                {
                    // Follows the same two-phase pattern as CLEAR, but does no bookkeeping on the
                    // first frame.
                    if (!IsPopup)
                    {
                        IsPopup = true;
                    }
                    else
                    {
                        ShowGameOverPopup();
                    }
                }
                break;
        }
    }

    private void ShowClearPopup()
    {
        // m_currentTime is zeroed only in Start, so the 3-second delay runs once per scene load;
        // at 60 fps it takes about 180 frames.
        if (m_currentTime >= m_popupDelayTime)
        {
            m_resultBackObj.SetActive(true);
            // The popup object is activated before SetResultPopupSprite is called, so its Awake
            // has already cached the sprite component.
            m_resultPopupObj.SetActive(true);
            m_resultPopup.SetResultPopupSprite(true);
            if (DataManager.instance.GameMode == "Challenge")
            {
                m_resultPopup.SetClearChallengeMode();
            }

            // Re-enables touch but limits it to buttons, and NONE then stops Update from showing
            // the popup again.
            DataManager.instance.CanTouch = true;

            m_touchCtrl.CanCellTouch = false;
            m_touchCtrl.CanButtonTouch = true;

            m_currentState = STATE.NONE;
        }
        else
        {
            m_currentTime += Time.deltaTime;
        }
    }
    private void ShowGameOverPopup()
    {
        if (m_currentTime >= m_popupDelayTime)
        {
            // 챌린지 모드일시 점수 메시지 보내기
            if (DataManager.instance.GameMode == "Challenge")
            {
                // A challenge game over reports the score here after the delay, in addition to the
                // report made on each clear.
                AppManager.instance.ReportScore();
            }

            m_resultBackObj.SetActive(true);
            m_resultPopupObj.SetActive(true);
            m_resultPopup.SetResultPopupSprite(false);
            if (DataManager.instance.GameMode == "Challenge")
            {
                m_resultPopup.SetGameOverChallengeMode();
            }

            DataManager.instance.CanTouch = true;

            m_touchCtrl.CanCellTouch = false;
            m_touchCtrl.CanButtonTouch = true;

            m_currentState = STATE.NONE;
        }
        else
        {
            m_currentTime += Time.deltaTime;
        }
    }
}

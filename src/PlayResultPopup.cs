/*
 * Configures the result popup for four outcomes: normal or challenge mode, each with clear or game
 * over. SetResultPopupSprite picks the background sprite and sets which buttons and text objects
 * are active. PlayManager calls it first and then, in challenge mode, calls SetClearChallengeMode
 * or SetGameOverChallengeMode to fill the texts that were just activated.
 */
using UnityEngine;

public class PlayResultPopup : MonoBehaviour
{
    /*=====================================================
    public variables
    =====================================================*/
    public GameObject m_homeBtnObj;
    public GameObject m_rankBtnObj;
    public GameObject m_nextBtnObj;
    public GameObject m_retryBtnObj;
    public GameObject m_currentTimeTextObj;
    public GameObject m_addTimeObj;
    public GameObject m_bestClearStageObj;
    public GameObject m_lastClearStageObj;


    /*=====================================================
    private variables
    =====================================================*/
    private tk2dSprite m_sprite;


    /*=====================================================
    Unity Event
    =====================================================*/
    void Awake()
    {
        // SetResultPopupSprite needs this sprite; Awake runs when the object is first activated,
        // which PlayManager does just before its first call.
        m_sprite = GetComponent<tk2dSprite>();
    }


    /*=====================================================
    function
    =====================================================*/
    public void SetResultPopupSprite(bool _isClear)
    {
        // Every branch sets all eight objects explicitly, so no earlier state carries into the
        // popup; a GameMode other than "Normal" or "Challenge" leaves the sprite and the objects
        // as they were.
        if (_isClear)
        {
            if (DataManager.instance.GameMode == "Normal")
            {
                m_sprite.SetSprite("popup_normal_clear");
                m_homeBtnObj.SetActive(true);
                m_rankBtnObj.SetActive(false);
                m_nextBtnObj.SetActive(true);
                m_retryBtnObj.SetActive(false);
                m_bestClearStageObj.SetActive(false);
                m_lastClearStageObj.SetActive(false);
                m_currentTimeTextObj.SetActive(false);
                m_addTimeObj.SetActive(false);

            }
            else if (DataManager.instance.GameMode == "Challenge")
            {
                // Challenge clear shows the same buttons as Normal clear, but adds the
                // elapsed-time and added-time displays.
                m_sprite.SetSprite("popup_challenge_clear");
                m_homeBtnObj.SetActive(true);
                m_rankBtnObj.SetActive(false);
                m_nextBtnObj.SetActive(true);
                m_retryBtnObj.SetActive(false);
                m_bestClearStageObj.SetActive(false);
                m_lastClearStageObj.SetActive(false);
                m_currentTimeTextObj.SetActive(true);
                m_addTimeObj.SetActive(true);
            }
        }
        else
        {
            if (DataManager.instance.GameMode == "Normal")
            {
                m_sprite.SetSprite("popup_normal_gameover");
                m_homeBtnObj.SetActive(true);
                m_rankBtnObj.SetActive(false);
                m_nextBtnObj.SetActive(false);
                m_retryBtnObj.SetActive(true);
                m_bestClearStageObj.SetActive(false);
                m_lastClearStageObj.SetActive(false);
                m_currentTimeTextObj.SetActive(false);
                m_addTimeObj.SetActive(false);

            }
            else if (DataManager.instance.GameMode == "Challenge")
            {
                // Challenge game over is the only case that shows the rank button and the best and
                // last clear-stage texts.
                m_sprite.SetSprite("popup_challenge_gameover");
                m_homeBtnObj.SetActive(true);
                m_rankBtnObj.SetActive(true);
                m_nextBtnObj.SetActive(false);
                m_retryBtnObj.SetActive(true);
                m_bestClearStageObj.SetActive(true);
                m_lastClearStageObj.SetActive(true);
                m_currentTimeTextObj.SetActive(false);
                m_addTimeObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Expects the time and added-time objects to carry PlayCurrentTimeText and PlayAddTime
    /// components.
    /// </summary>
    public void SetClearChallengeMode()
    {
        m_currentTimeTextObj.GetComponent<PlayCurrentTimeText>().SetCurrentTimeText();
        m_addTimeObj.GetComponent<PlayAddTime>().SetAddTimeSprite();
    }
    /// <summary>
    /// Order matters: SetLastClearStageText may raise DataManager's best clear stage, and the
    /// best-stage text is filled before that happens.
    /// </summary>
    public void SetGameOverChallengeMode()
    {
        m_bestClearStageObj.GetComponent<PlayBestClearStageText>().SetBestClearStageText();
        m_lastClearStageObj.GetComponent<PlayLastClearStageText>().SetLastClearStageText();
    }
}

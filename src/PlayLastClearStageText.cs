/*
 * Fills the challenge game-over popup with the stage reached in the last run.
 * SetLastClearStageText compares that stage with the stored best. When it is higher, it plays the
 * new-record sound, shows the trophy and raises the best to match. It then writes the value as
 * five "number2_N" digit sprites with the leading zeros hidden.
 * PlayResultPopup.SetGameOverChallengeMode calls it right after filling the best-stage text.
 */
using UnityEngine;

public class PlayLastClearStageText : MonoBehaviour
{
    /*=====================================================
    public variables
    =====================================================*/
    public tk2dSprite m_num10000Sprite;
    public tk2dSprite m_num1000Sprite;
    public tk2dSprite m_num100Sprite;
    public tk2dSprite m_num10Sprite;
    public tk2dSprite m_num1Sprite;
    public GameObject m_trophyObj;


    /*=====================================================
    function
    =====================================================*/
    public void SetLastClearStageText()
    {
        int lastClearStage = DataManager.instance.ChallengeLastClearStage;
        // This comparison must run before the best is raised below; once the best equals the last
        // stage, the test would always be false and the trophy would never appear.
        if (lastClearStage > DataManager.instance.ChallengeBestClearStage)
        {
            // 새로운 기록일시 사운드 출력
            SoundManager.instance.m_audio.PlayOneShot(SoundManager.instance.m_newRecord, 1.0f, 0f);
            m_trophyObj.SetActive(true);
        }
        else
        {
            m_trophyObj.SetActive(false);
        }

        // 베스트 스테이지 셋팅
        if (DataManager.instance.ChallengeBestClearStage < DataManager.instance.ChallengeLastClearStage)
        {
            // The best only ever moves upward; an equal or lower run leaves it untouched.
            DataManager.instance.ChallengeBestClearStage = DataManager.instance.ChallengeLastClearStage;
        }

        // Example: 1234 splits into 0 ten-thousands, 1 thousand, 2 hundreds, 3 tens and 4 ones,
        // each computed from what remains after the larger places are subtracted.
        int num10000value = lastClearStage / 10000;
        int num1000value = (lastClearStage - num10000value * 10000) / 1000;
        int num100value = (lastClearStage - num10000value * 10000 - num1000value * 1000) / 100;
        int num10value = (lastClearStage - num10000value * 10000 - num1000value * 1000 - num100value * 100) / 10;
        int num1value = lastClearStage - num10000value * 10000 - num1000value * 1000 - num100value * 100 - num10value * 10;

        string num10000str = string.Format("number2_{0}", num10000value.ToString());
        m_num10000Sprite.SetSprite(num10000str);
        string num1000str = string.Format("number2_{0}", num1000value.ToString());
        m_num1000Sprite.SetSprite(num1000str);
        string num100str = string.Format("number2_{0}", num100value.ToString());
        m_num100Sprite.SetSprite(num100str);
        string num10str = string.Format("number2_{0}", num10value.ToString());
        m_num10Sprite.SetSprite(num10str);
        string num1str = string.Format("number2_{0}", num1value.ToString());
        m_num1Sprite.SetSprite(num1str);

        // Hides every digit to the left of the first nonzero one; 1234 hides only the
        // ten-thousands sprite, and 0 leaves just the ones sprite showing "number2_0".
        if (0 != num10000value)
        {
        }
        else if (0 != num1000value)
        {
            m_num10000Sprite.gameObject.SetActive(false);
        }
        else if (0 != num100value)
        {
            m_num10000Sprite.gameObject.SetActive(false);
            m_num1000Sprite.gameObject.SetActive(false);
        }
        else if (0 != num10value)
        {
            m_num10000Sprite.gameObject.SetActive(false);
            m_num1000Sprite.gameObject.SetActive(false);
            m_num100Sprite.gameObject.SetActive(false);
        }
        else if (0 != num1value)
        {
            m_num10000Sprite.gameObject.SetActive(false);
            m_num1000Sprite.gameObject.SetActive(false);
            m_num100Sprite.gameObject.SetActive(false);
            m_num10Sprite.gameObject.SetActive(false);
        }
        else
        {
            m_num10000Sprite.gameObject.SetActive(false);
            m_num1000Sprite.gameObject.SetActive(false);
            m_num100Sprite.gameObject.SetActive(false);
            m_num10Sprite.gameObject.SetActive(false);
        }
    }
}

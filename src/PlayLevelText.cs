/*
 * Shows the current stage number as three "number2_N" digit sprites when the scene starts, reading
 * DataManager.Stage in Normal mode and ChallengeCurrentStage in Challenge mode.
 */
using UnityEngine;

public class PlayLevelText : MonoBehaviour
{
    /*=====================================================
    public variables
    =====================================================*/
    public tk2dSprite m_num100Sprite;
    public tk2dSprite m_num10Sprite;
    public tk2dSprite m_num1Sprite;


    /*=====================================================
    unity event
    =====================================================*/
    void Start()
    {
        // Stays 0 for any other GameMode string, which then displays as 000.
        int stagevalue = 0;
        if (DataManager.instance.GameMode == "Normal")
        {
            stagevalue = DataManager.instance.Stage;
        }
        else if (DataManager.instance.GameMode == "Challenge")
        {
            stagevalue = DataManager.instance.ChallengeCurrentStage;
        }
        // Example: stage 12 gives the digits 0, 1 and 2; unlike the popup texts, leading zeros
        // stay visible here.
        int num100value = stagevalue / 100;
        int num10value = (stagevalue - num100value * 100) / 10;
        int num1value = stagevalue - num100value * 100 - num10value * 10;

        string num100str = string.Format("number2_{0}", num100value.ToString());
        m_num100Sprite.SetSprite(num100str);
        string num10str = string.Format("number2_{0}", num10value.ToString());
        m_num10Sprite.SetSprite(num10str);
        string num1str = string.Format("number2_{0}", num1value.ToString());
        m_num1Sprite.SetSprite(num1str);
    }
}

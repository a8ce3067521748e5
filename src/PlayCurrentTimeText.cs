/*
 * Shows the challenge time as up to three digit sprites. SetCurrentTimeText truncates
 * DataManager.ChallengeTime to an int, splits it into hundreds, tens and ones, picks a "number_N"
 * sprite for each, and hides the leading zero digits.
 */
using UnityEngine;

public class PlayCurrentTimeText : MonoBehaviour
{
    /*=====================================================
    public variables
    =====================================================*/
    public tk2dSprite m_num100Sprite;
    public tk2dSprite m_num10Sprite;
    public tk2dSprite m_num1Sprite;


    /*=====================================================
    function
    =====================================================*/
    public void SetCurrentTimeText()
    {
        // The cast drops the fraction, so a time of 57.9 becomes 57.
        int timevalue = (int)(DataManager.instance.ChallengeTime);
        // Example: 57 gives 57 / 100 = 0 hundreds, (57 - 0) / 10 = 5 tens and 57 - 0 - 50 = 7
        // ones.
        int num100value = timevalue / 100;
        int num10value = (timevalue - num100value * 100) / 10;
        int num1value = timevalue - num100value * 100 - num10value * 10;

        string num100str = string.Format("number_{0}", num100value.ToString());
        m_num100Sprite.SetSprite(num100str);
        string num10str = string.Format("number_{0}", num10value.ToString());
        m_num10Sprite.SetSprite(num10str);
        string num1str = string.Format("number_{0}", num1value.ToString());
        m_num1Sprite.SetSprite(num1str);

        // The first nonzero digit decides what stays visible: for 57 only the hundreds sprite is
        // hidden, and a time of 0 leaves just the ones sprite showing "number_0".
        if (0 != num100value)
        {
        }
        else if (0 != num10value)
        {
            m_num100Sprite.gameObject.SetActive(false);
        }
        else if (0 != num1value)
        {
            m_num100Sprite.gameObject.SetActive(false);
            m_num10Sprite.gameObject.SetActive(false);
        }
        else
        {
            m_num100Sprite.gameObject.SetActive(false);
            m_num10Sprite.gameObject.SetActive(false);
        }
    }
}

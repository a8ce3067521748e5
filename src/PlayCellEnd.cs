/*
 * Switches a child sprite animator to the "Human_dead" clip when HumanDead is invoked;
 * PlayPlayerCtrl.GameClear reaches this method through SendMessage on the end cell the player
 * touched.
 */
using UnityEngine;

public class PlayCellEnd : MonoBehaviour
{
    /*=====================================================
    private variables
    =====================================================*/
    private tk2dSpriteAnimator m_humanAnimator;


    /*=====================================================
    Unity Event
    =====================================================*/
    void Start()
    {
        // Resolved in Start, so a HumanDead call that arrived before Start ran would find the
        // animator unset.
        m_humanAnimator = transform.FindChild("HumanAni").GetComponent<tk2dSpriteAnimator>();
    }


    /*=====================================================
    function
    =====================================================*/
    void HumanDead()
    {
        m_humanAnimator.Play("Human_dead");
    }
}

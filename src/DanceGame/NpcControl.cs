/*
 * Plays the requested dance or idle animation on an NPC, and adds the move's effect once the
 * manager's round count exceeds 8.
 */
using UnityEngine;
namespace DanceGame
{
    public class NpcControl : MonoBehaviour
    {
        public DanceGameManager DanceGame_Manager;
        public Animator Anim;
        public Effect m_Effect;

        public void SetDance(int _Index)
        {
            // The move index picks the trigger; for example, 2 gives "Dance_2".
            Anim.SetTrigger("Dance_" + _Index);
            if (DanceGame_Manager.progress > 8)
            {
                m_Effect.Show(_Index);
            }
        }

        public void SetIdle()
        {
            Anim.SetTrigger("Idle");
        }
    }
}

/*
 * Turns a mouse or touch drag into one of four dance moves, sends it to the manager for grading
 * and plays it. The manager enables this component only while a swipe is expected.
 */
using UnityEngine;
namespace DanceGame
{
    public class PlayerControl : MonoBehaviour
    {
        DanceGameManager DanceGame_Manager;
        public Animator Anim;
        Vector3 StartPos;
        Vector3 EndPos;
        int Dir;
        public Effect m_Effect;

        public void Start()
        {
            DanceGame_Manager = FindObjectOfType<DanceGameManager>();
            // The component starts disabled, so input is ignored until the manager turns it on.
            enabled = false;
        }

        public void SetDance(int _Index)
        {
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

        public void SetBlue()
        {
            Anim.SetTrigger("Blue");
        }

        public void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Press and release positions are kept in world units so the drag length can be
                // compared with a fixed threshold.
                StartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            if (Input.GetMouseButtonUp(0))
            {
                EndPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                float distant = Vector2.Distance(StartPos, EndPos);
                // Drags shorter than half a world unit are ignored and don't count as a move.
                if (distant<0.5f)
                {
                    return;
                }
                Vector2 temp = EndPos - StartPos;
                // The larger axis wins, so a drag of (1, -0.6) counts as horizontal and gives 3.
                // The codes are 0 up, 1 down, 2 left and 3 right.
                if (Mathf.Abs(temp.x) > Mathf.Abs(temp.y))
                {
                    if (temp.x>0)
                    {
                        print("右");
                        Dir = 3;
                    }
                    else
                    {
                        print("左");
                        Dir = 2;
                    }
                }
                else
                {
                    if (temp.y > 0)
                    {
                        print("上");
                        Dir = 0;
                    }
                    else
                    {
                        print("下");
                        Dir = 1;
                    }
                }
                // Grading runs first and disables this component, but the animation still plays
                // for the swipe just made.
                DanceGame_Manager.PlayerDance(Dir);
                SetDance(Dir);
            }
        }

    }
}

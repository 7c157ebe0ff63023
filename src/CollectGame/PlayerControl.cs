/*
 * Runs the collecting character as a four-state machine in FixedUpdate. It walks to items queued
 * by AddTarget, collects them for score, and wanders to random points when nothing is queued. Move
 * interpolates from StartPos to EndPos, which SetTarge or RandomWalk fill in before switching to
 * Move. Timer is shared by the walk, the pickup pause and the idle wait, so each state change that
 * starts one of these resets it. Nothing runs while the game manager reports a stop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CollectGame
{
    public class PlayerControl : MonoBehaviour
    {
        GameManager Game_Manager;
        public OverItemManager OverItem_Manager;

        public Animator Anim;
        public float Speed;

        PlayerStatus Player_Status;
        Vector3 StartPos = new Vector3();
        Vector3 EndPos = new Vector3();
        Item Target;
        /// <summary>
        /// Dir is -1 when heading right and 1 when heading left; it is written to the x scale to
        /// mirror the sprite.
        /// </summary>
        int Dir;

        public Dialog m_Dialog;

        /// <summary>
        /// Timer holds 0-to-1 progress in Move and seconds in GetDelay and WaitDelay.
        /// </summary>
        float Timer;
        AudioControl SE;

        public Vector2 Range_X = new Vector2();
        public Vector2 Range_Y = new Vector2();

        /// <summary>
        /// Holds items waiting to be collected, in the order they were added; the first one is
        /// walked to next.
        /// </summary>
        List<Item> Target_Item_List = new List<Item>();

        /// <summary>
        /// Idle picks the next destination, Move walks, Get holds a short pickup pause, and Wait
        /// lingers before another random walk.
        /// </summary>
        enum PlayerStatus
        {
            Idle,
            Move,
            Get,
            Wait,
        }

        private void Start()
        {
            Game_Manager = FindObjectOfType<GameManager>();
            SE = FindObjectOfType<AudioControl>();
        }

        public bool GetStopStatus()
        {
            return Game_Manager.IsStop;
        }

        private void FixedUpdate()
        {
            if (Game_Manager.IsStop)
            {
                return;
            }

            // Idle lasts a single step, because it always switches to Move through SetTarge or
            // RandomWalk.
            switch (Player_Status)
            {
                case PlayerStatus.Idle:
                    if (Target_Item_List.Count>0)
                    {
                        SetTarge(Target_Item_List[0]);
                    }
                    else
                    {
                        RandomWalk();
                    }
                    break;
                case PlayerStatus.Move:
                    Move();
                    break;
                case PlayerStatus.Get:
                    // The dialog is set again on every fixed step while in Get.
                    m_Dialog.SetDialog("Get");
                    GetDelay();
                    break;
                case PlayerStatus.Wait:
                    WaitDelay();
                    break;
            }
        }

        /// <summary>
        /// Items already selected are skipped, so the same item can't be queued twice.
        /// </summary>
        public void AddTarget(Item _Target)
        {
            if (!_Target.IsSelect)
            {
                Target_Item_List.Add(_Target);
                _Target.Select();
            }
        }

        void SetTarge(Item _Target)
        {
            Target = _Target;
            StartPos = transform.position;
            // The character stops slightly above and in front of the item rather than on its exact
            // position.
            EndPos = Target.transform.position + new Vector3(0, 0.75f, 0.2f);
            Dir = StartPos.x < EndPos.x ? -1 : 1;
            transform.localScale = new Vector3(Dir, 1, 1);
            Player_Status = PlayerStatus.Move;
            Anim.SetTrigger("Walk");
            Timer = 0;
            m_Dialog.SetDialog("!!");
        }

        /// <summary>
        /// Progress grows by Speed divided by the path length each fixed step, so the character
        /// covers Speed units per step whatever the distance. Speed 0.05 over a distance of 2 takes
        /// 40 steps. A zero distance gives an infinite increment, so arrival happens on the first
        /// step.
        /// </summary>
        private void Move()
        {
            float distance = Vector3.Distance(StartPos, EndPos);
            Timer += Speed / distance;
            transform.position = Vector3.Lerp(StartPos, EndPos, Timer);
            if (Timer >= 1)
            {
                Player_Status = PlayerStatus.Idle;
                Timer = 0;
                // Target is only set by SetTarge, so a random walk arrives with it null and takes
                // the else branch. Unity's bool check also treats a destroyed item as missing.
                if (Target)
                {
                    SE.PlayAudio("Get");
                    Target.Get();
                    // The item leaves the queue only on arrival, so it stays first in the list
                    // until it is collected.
                    Target_Item_List.Remove(Target);
                    Target = null;
                    Player_Status = PlayerStatus.Get;
                    Anim.SetTrigger("Get");
                    Game_Manager.AddScore(1);
                    // The check runs after AddScore, so it sees the new progress value.
                    OverItem_Manager.TargetTest(Game_Manager.Game_Progress.Value);
                }
                else
                {
                    if (Target_Item_List.Count>0)
                    {
                        Player_Status = PlayerStatus.Idle;
                    }
                    else
                    {
                        Player_Status = PlayerStatus.Wait;
                    }
                    Anim.SetTrigger("Idle");
                }

            }
        }
        public void GetDelay()
        {
            // Timer was reset on arrival, so the pickup pause lasts half a second.
            Timer += Time.deltaTime;
            if (Timer >= 0.5f)
            {
                Player_Status = PlayerStatus.Idle;
                Anim.SetTrigger("Idle");
            }
        }

        /// <summary>
        /// Queued items end the wait at once. Otherwise the wait ends on the first frame whose
        /// elapsed time reaches a random draw between 1.5 and 3 seconds; a new draw is taken on
        /// every call.
        /// </summary>
        public void WaitDelay()
        {
            if (Target_Item_List.Count > 0)
            {
                Player_Status = PlayerStatus.Idle;
                Anim.SetTrigger("Idle");
                Timer = 0;
            }
            else
            {
                Timer += Time.deltaTime;
                float randomValue = Random.Range(1.5f, 3f);
                if (Timer >= randomValue)
                {
                    Player_Status = PlayerStatus.Idle;
                    Anim.SetTrigger("Idle");
                }
            }
        }

        private void RandomWalk()
        {
            StartPos = transform.position; 
            float temp_x = Random.Range(Range_X.x, Range_X.y);
            float temp_y = Random.Range(Range_Y.x, Range_Y.y);
            // z is a tenth of y, so depth follows height as it does for spawned items.
            EndPos = new Vector3(temp_x, temp_y, temp_y / 10);
            Player_Status = PlayerStatus.Move;
            Dir = StartPos.x < EndPos.x ? -1 : 1;
            transform.localScale = new Vector3(Dir, 1, 1);
            Anim.SetTrigger("Walk");
            Timer = 0;
        }
    }
}

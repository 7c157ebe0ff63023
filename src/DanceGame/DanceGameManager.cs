/*
 * Runs the dance rounds. Each "Event" from Koreographer starts a round with a random move from 0
 * to 3, which NpcA and then NpcB perform one Speed interval apart before the player's swipe is
 * enabled. PlayerDance grades the swipe by its direction and by how close its timing is to Speed
 * after NpcB moved, then either adds score or ends the game. It then disables input and returns
 * everyone to idle. progress counts rounds and gates the audience animation and the dance effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SonicBloom.Koreo;

namespace DanceGame
{
    public class DanceGameManager : MonoBehaviour
    {
        /// <summary>
        /// IsPlay is true from a round's start until the player's move is graded.
        /// </summary>
        bool IsPlay;
        int Index;
        float Timer;
        /// <summary>
        /// Num is the step within the round: 0 before NpcA, 1 before NpcB, and 2 while waiting for
        /// the player.
        /// </summary>
        int Num;
        
        public int progress;
        public NpcControl NpcA;
        public NpcControl NpcB;
        public PlayerControl Player;
        public float Speed;
        public GameDialog Game_Dialog;
        public GameManager Game_Manager;

        public Animator Audience_Anim;
        AudioControl SE;
        public AudioSource Bgm;

        private void Start()
        {
            SE = FindObjectOfType<AudioControl>();
            Koreographer.Instance.RegisterForEvents("Event", RandomIndex);
            progress = 0;
        }

        private void RandomIndex(KoreographyEvent evt)
        {
            print("設置");
            IsPlay = true;
            // The integer overload excludes the maximum, so Index is 0, 1, 2 or 3, the same values
            // a swipe produces.
            Index = Random.Range(0, 4);
            Speed = 0.4f;
            Timer = 0;
            Num = 0;
            progress += 1;

            // From the eighth round on the audience animates; NPC and player effects start once
            // progress passes 8.
            if (progress >= 8)
            {
                Audience_Anim.enabled = true;
            }
        }

        private void Update()
        {
            if (!IsPlay)
            {
                return;
            }
            Timer += Time.deltaTime;
            if (Timer >= Speed)
            {
                switch (Num)
                {
                    case 0:
                        NpcA.SetDance(Index);
                        Timer = 0;
                        Num += 1;
                        break;
                    case 1:
                        NpcB.SetDance(Index);
                        Timer = 0;
                        Num += 1;
                        Player.enabled = true;//獎gameobject關閉時.enabled=false才不會自動開啟
                        break;
                    // Case 2 is reached once Timer is at least Speed. Past Speed + 0.25 (0.65 s
                    // with Speed 0.4) the round fails as if a wrong swipe came in, since -1 never
                    // matches Index.
                    case 2:
                        if (Timer>Speed+0.25f)
                        {
                            PlayerDance(-1);
                        }
                        break;
                }
            }
        }

        public void PlayerDance(int _Index)
        {
            if (_Index == Index)
            {
                // Timer counts from NpcB's move. With Speed 0.4, a swipe at 0.42 s gives offset
                // 0.02 (first grade), at 0.48 s gives 0.08 (second), and at 0.2 s gives 0.2
                // (third).
                float offset = Mathf.Abs(Speed - Timer);
                if (offset<0.05f)
                {
                    print("完美");
                    Game_Dialog.SetInfo(0);
                    // The second argument is the delay before the success page, used if this point
                    // fills the score.
                    Game_Manager.AddScore(1,4);
                    SE.PlayAudio("O");
                }
                else if (offset < 0.1f)
                {
                    print("酷");
                    Game_Dialog.SetInfo(1);
                    Game_Manager.AddScore(1, 4);
                    SE.PlayAudio("O");
                }
                else if (offset < 0.5f)
                {
                    print("好");
                    Game_Dialog.SetInfo(2);
                    Game_Manager.AddScore(1, 4);
                    SE.PlayAudio("O");
                }
                else if (offset < 1)
                {
                    print("糟");
                    Player.SetBlue();
                    Game_Dialog.SetInfo(3);
                    Game_Manager.GameOver(1);
                    SE.PlayAudio("X");
                    Bgm.enabled = false;
                }
            }
            else
            {
                Bgm.enabled = false;
                print("糟");
                SE.PlayAudio("X");
                Player.SetBlue();
                Game_Dialog.SetInfo(3);
                Game_Manager.GameOver(1);
            }

            // This reset happens for every outcome, so the player can't swipe again until the next
            // event starts a round.
            Timer = 0;
            Num = 0;
            Player.enabled = false;
            IsPlay = false;

            StartCoroutine(DelayIdle());
        }

        /// <summary>
        /// Everyone returns to idle after 0.35 s, and the grade dialog hides 0.5 s after that.
        /// </summary>
        IEnumerator DelayIdle()
        {
            yield return new WaitForSeconds(0.35f);
            NpcA.SetIdle();
            NpcB.SetIdle();
            Player.SetIdle();
            StartCoroutine(DelayHide());
        }

        IEnumerator DelayHide()
        {
            yield return new WaitForSeconds(0.5f);
            Game_Dialog.Hide();
        }
    }
}

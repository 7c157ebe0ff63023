/*
 * Paces item spawning from the score while the game is not stopped.
 */
using UnityEngine;

namespace ClickGame
{
    public class GameTargetManager : MonoBehaviour
    {
        public ItemGenerator Item_Generator;
        public GameManager Game_Manager;
        float Timer;

        // Use this for initialization
        void Start()
        {
            Game_Manager.Max_Score = 10;
        }

        // Update is called once per frame
        void Update()
        {
            if (Game_Manager.IsStop)
            {
                return;
            }
            Timer += Time.deltaTime;
            // The wait in seconds is the gap between Max_Score and Cur_Score over 60: with 10 and
            // 0 it is about 0.17 s, and each spawn raises Max_Score by 1.
            float Target = (Game_Manager.Max_Score - Game_Manager.Cur_Score) / 60f;
            if (Timer >= Target)
            {
                Game_Manager.AddMaxScore(1);
                Item_Generator.Spawn();
                Timer = 0;
            }
        }
    }
}

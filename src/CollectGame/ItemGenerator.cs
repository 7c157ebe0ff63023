/*
 * Spawns pooled items at random spots on a fixed interval while the game runs, holding the live
 * count at or below MaxNum. Clean lowers the count so spawning can resume.
 */
using UnityEngine;
namespace CollectGame
{
    public class ItemGenerator : MonoBehaviour
    {
        public GameManager Game_Manager;

        public int CurNum;
        public int MaxNum;
        float Timer;
        public float SpaceTimer;

        public ItemPool Item_Pool;
        public Vector2 Range_X = new Vector2();
        public Vector2 Range_Y = new Vector2();

        private void Start()
        {
            CurNum = 0;
            // Starting the timer full makes the first spawn happen on the first unpaused frame.
            Timer = SpaceTimer;
            Game_Manager = FindObjectOfType<GameManager>();
        }

        private void Update()
        {
            if (Game_Manager.IsStop)
            {
                return;
            }
            // The timer only advances below the cap, so at MaxNum it freezes until Clean is
            // called.
            if (CurNum < MaxNum)
            {
                Timer += Time.deltaTime;
            }
            if (Timer >= SpaceTimer)
            {
                Spawn();
                Timer = 0;
            }

        }

        public void Clean()
        {
            CurNum -= 1;
        }

        public void Spawn()
        {
            Item temp = Item_Pool.GetItem();
            temp.Init();
            float temp_x = Random.Range(Range_X.x, Range_X.y);
            float temp_y = Random.Range(Range_Y.x, Range_Y.y);
            // Depth follows height; for example, y = 0.5 gives z = 0.2.
            temp.transform.position = new Vector3(temp_x, temp_y,(temp_y+1.5f)/10);
            CurNum += 1;
        }
    }
}

/*
 * Spawns pooled items and tracks the live ones in Item_List in spawn order, so Clean always
 * removes the oldest one. CurNum goes up and down with the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ClickGame
{
    public class ItemGenerator : MonoBehaviour
    {
        public GameManager Game_Manager;
        public int CurNum;
        public int MaxNum;
        float Timer;
        public float SpaceTimer;
        public ItemPool Item_Pool;
        public List<Item> Item_List = new List<Item>();

        private void Start()
        {
            CurNum = 0;
            Timer = SpaceTimer;
            Game_Manager = FindObjectOfType<GameManager>();
            MaxNum = 10;
        }


        /// <summary>
        /// 清除第一個道具
        /// </summary>
        public void Clean()
        {
            // The caller must make sure the list is not empty; PlayerControl checks
            // Item_List.Count first.
            Item_List[0].Clean();
            Item_List.RemoveAt(0);
            CurNum--;
        }

        /// <summary>
        /// 生成道具
        /// </summary>
        public void Spawn()
        {
            Item Temp_Item = Item_Pool.GetItem();
            Vector3 Pos = new Vector3(Random.Range(2.7f, 2.9f), 5, 0);
            Temp_Item.SetData(Pos);
            // The pool hands out inactive items without activating them, so activating here marks
            // the item as taken.
            Temp_Item.gameObject.SetActive(true);
            Item_List.Add(Temp_Item);
            CurNum++;

        }
    }
}

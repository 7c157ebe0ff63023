using System.Collections.Generic;
using UnityEngine;

namespace ClickGame
{
    public class OverItemManager : MonoBehaviour
    {
        public int MaxNum;
        public int Index;
        public Vector3 [] Pos_Arr;
        public GameObject Prefab;
        public List<GameObject> OverItem_List = new List<GameObject>();

        // Use this for initialization
        private void Start()
        {
            Index = 0;
        }

        /// <summary>
        /// 新增OverItem
        /// </summary>
        public void AddOverItem()
        {
            // Once every position has been used, further calls do nothing.
            if(Index > Pos_Arr.Length - 1)
            {
                return;
            }


            // Items stack at the current position. Each one sits 0.11 higher and 0.01 nearer in z,
            // so the third lands at y + 0.33 and z -0.03.
            if (OverItem_List.Count < MaxNum)
            {
                GameObject Temp = Instantiate(Prefab);
                OverItem_List.Add(Temp);
                Temp.transform.position = new Vector3(Pos_Arr[Index].x, 0.11f * OverItem_List.Count + Pos_Arr[Index].y, -OverItem_List.Count / 100f);
            }
            else
            {
                // A call on a full stack moves to the next position and adds the item there.
                // Clearing the list leaves the earlier objects in the scene.
                Index++;
                OverItem_List.Clear();
                AddOverItem();
            }
        }
    }
}

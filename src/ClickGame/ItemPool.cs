/*
 * Keeps every Item made from Temp_Prefab and hands out an inactive one, instantiating a new copy
 * when none is free.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ClickGame
{
    public class ItemPool : MonoBehaviour
    {
        public GameObject Temp_Prefab;
        public List<Item> Itemp_List = new List<Item>();

        /// <summary>
        /// 取得道具
        /// </summary>
        /// <returns>取得道具</returns>
        public Item GetItem()
        {
            Item Free_Item = null;
            // Without a break, the last inactive item in the list is the one returned.
            for(int i=0;i< Itemp_List.Count; i++)
            {
                if (!Itemp_List[i].gameObject.activeSelf)
                {
                    Free_Item = Itemp_List[i];
                }
            }
            //有就使用閒置的Item，反之則新增
            if(Free_Item == null)
            {
                GameObject New_Obj = Instantiate(Temp_Prefab);
                // Temp_Prefab must carry an Item component, or this returns null.
                Free_Item = New_Obj.GetComponent<Item>();
                Itemp_List.Add(Free_Item);
            }

            return Free_Item;
        }
    }
}

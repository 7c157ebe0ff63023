/*
 * Hands out Item instances. It reuses an inactive one from the list when there is one, and
 * otherwise instantiates the prefab and adds it to the list.
 */
using System.Collections.Generic;
using UnityEngine;
namespace CollectGame
{
    public class ItemPool : MonoBehaviour
    {
        public GameObject Temp_Prefab;
        public List<Item> Itemp_List = new List<Item>();

        public Item GetItem()
        {
            Item temp = null;
            // The loop does not stop at the first match, so the last inactive item in the list is
            // the one returned.
            for (int i = 0; i < Itemp_List.Count; i++)
            {
                if (!Itemp_List[i].gameObject.activeSelf)
                {
                    temp = Itemp_List[i];
                }
            }
            // This method does not activate the new instance itself.
            if (temp == null)
            {
                GameObject newItem;
                newItem = Instantiate(Temp_Prefab);
                temp = newItem.GetComponent<Item>();
                Itemp_List.Add(temp);
            }
            return temp;
        }
    }
}

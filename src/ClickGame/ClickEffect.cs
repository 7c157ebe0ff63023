/*
 * Shows a copy of Prefabs as a click effect, reusing an inactive object from Obj_List and
 * instantiating a new one only when all of them are active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ClickGame
{
    public class ClickEffect : MonoBehaviour
    {
        public GameObject Prefabs;
        public List<GameObject> Obj_List = new List<GameObject>();

        public void Click()
        {
            GameObject Free_Item = null;
            // The loop does not stop at the first match, so the last inactive object in the list
            // is the one reused.
            for (int i = 0; i < Obj_List.Count; i++)
            {
                if (!Obj_List[i].activeSelf)
                {
                    Free_Item = Obj_List[i];
                }
            }
            //有就使用閒置的Item，反之則新增
            if (Free_Item == null)
            {
                Free_Item = Instantiate(Prefabs);
                Obj_List.Add(Free_Item);
            }
            Free_Item.SetActive(true);
            Free_Item.transform.position = new Vector3(Random.Range(-1.25f, 1.15f), Random.Range(-2.5f,-2.4f), 0);

        }
    }
}

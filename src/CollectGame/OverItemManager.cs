/*
 * Turns on reward objects in order as a progress value passes each threshold in Target_Arr. Index
 * is shared by both arrays.
 */
using UnityEngine;
namespace CollectGame
{
    public class OverItemManager : MonoBehaviour
    {
        public GameObject[] OverItem_Arr;
        int Index;
        public float[] Target_Arr;

        public void TargetTest(float _Value)
        {
            if (_Value >= Target_Arr[Index])
            {
                AddOverItem();
            }
        }

        public void AddOverItem()
        {
            OverItem_Arr[Index].SetActive(true);
            // Index stops at Target_Arr.Length - 2. With four thresholds it moves 0, 1, 2 and then
            // stays at 2.
            if (Index < Target_Arr.Length - 2)//最後一個不用
            {
                Index += 1;
            }
        }
    }
}

/*
 * Changes the character's face sprite as a progress value passes thresholds, one step per
 * threshold, and shows a fail sprite on Fail.
 */
using UnityEngine;
namespace JumpGame
{
    public class PlayerControl : MonoBehaviour
    {
        public SpriteRenderer Player;
        public Sprite[] Img_Arr;

        int Index;
        public float[] Target_Arr;

        public Sprite Fail_Img;

        public void TargetTest(float _Value)
        {
            if (_Value >= Target_Arr[Index])
            {
                SetFace();
            }
        }

        public void SetFace()
        {
            Player.sprite = Img_Arr[Index];
            // Index stops at the last sprite, so later passes keep showing it and keep comparing
            // against that threshold.
            if (Index < Img_Arr.Length - 1)
            {
                Index += 1;
            }
        }

        public void Fail()
        {
            Player.sprite = Fail_Img;
        }
    }
}

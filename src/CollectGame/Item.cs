/*
 * A clickable item in the collect game. Init gives it a random sprite and shows it. A mouse press
 * queues it as a target on PlayerControl unless the player is stopped. Select makes it half
 * transparent, and Get removes it and passes its position and sprite to Item_Effect. Init must run
 * first, because it fills the references the other methods use.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CollectGame
{
    public class Item : MonoBehaviour
    {
        public bool IsSelect;
        public List<Sprite> ItemImg_List = new List<Sprite>();
        public SpriteRenderer Img;
        public ItemEffect Item_Effect;
        private ItemGenerator Item_Generator;
        private PlayerControl Player_Control;
        public Animator Anim;
        private AudioControl SE;

        public void Init()
        {
            // References are looked up only once; a null Item_Generator marks this object's first
            // Init.
            if (Item_Generator == null)
            {
                Item_Generator = FindObjectOfType<ItemGenerator>();
                Player_Control = FindObjectOfType<PlayerControl>();
                SE = FindObjectOfType<AudioControl>();
                // The effect is detached so it is not deactivated along with this item in Get.
                Item_Effect.transform.SetParent(null);
            }
            int Num = Random.Range(0, ItemImg_List.Count);
            Img.sprite = ItemImg_List[Num];
            IsSelect = false;

            Img.color = new Color(1, 1, 1, 1);
            this.gameObject.SetActive(true);
        }


        public void Select()
        {
            IsSelect = true;
            Anim.SetTrigger("Select");
            Img.color = new Color(1, 1, 1, 0.5f);

            SE.PlayAudio("Open");
        }

        public void Get()
        {
            Item_Generator.Clean();
            this.gameObject.SetActive(false);
            Item_Effect.SetEffect(transform.position, Img.sprite);
        }

        public void OnMouseDown()
        {
            if (!Player_Control.GetStopStatus())
            {
                Player_Control.AddTarget(this);
            }
        }
    }
}

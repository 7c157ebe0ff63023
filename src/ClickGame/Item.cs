/*
 * A falling item that gets a position and a random sprite in SetData and is hidden by Clean so the
 * pool can reuse it.
 */
using UnityEngine;

namespace ClickGame
{
    public class Item : MonoBehaviour
    {
        public SpriteRenderer Img;
        public Sprite[] Img_Arr;

        ItemGenerator Item_Generator;


        /// <summary>
        /// 清除道具（離開螢幕）
        /// </summary>
        public void Clean()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// 設定資料
        /// </summary>
        /// <param name="_Pos">從哪個位置生成</param>
        public void SetData(Vector3 _Pos)
        {
            transform.position = _Pos ;

            // Img_Arr needs at least one sprite, because index 0 is used even for an empty array.
            int Num = Random.Range(0, Img_Arr.Length);
            Img.sprite = Img_Arr[Num];
        }

        public void FixedUpdate()
        {
            // Z follows height so sprites layer by y: y 5 gives z -0.05, and y -2 gives z 0.02.
            this.transform.position = new Vector3(transform.position.x, transform.position.y, -transform.position.y / 100);
        }
    }
}

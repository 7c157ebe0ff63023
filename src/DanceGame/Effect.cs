/*
 * Plays a one-shot burst for a dance move. Show picks the sprite by move index and restarts the
 * animation, and Update grows it from 1 to 2 times size while fading it out.
 */
using UnityEngine;
namespace DanceGame
{
    public class Effect : MonoBehaviour
    {
        public SpriteRenderer Img;
        public Sprite[] Img_Arr;
        float Timer;
        Vector3 StartSize = new Vector3(1, 1, 1);
        Vector3 EndSize = new Vector3(2, 2, 2);
        Color StartColor = new Color(1, 1, 1, 1);
        Color EndColor = new Color(1, 1, 1, 0);

        public void Show(int _Index)
        {
            // Enabling the component restarts Update, which turns the component off again at the
            // end.
            enabled = true;
            Timer = 0;
            Img.sprite = Img_Arr[_Index];
            Img.transform.localScale = StartSize;
            Img.color = StartColor;
        }

        private void Update()
        {
            // The factor of 5 makes the burst last 0.2 s.
            Timer += Time.deltaTime*5.0f;
            Img.transform.localScale = Vector3.Lerp(StartSize, EndSize, Timer);
            Img.color = Color.Lerp(StartColor, EndColor, Timer);
            if (Timer >= 1)
            {
                enabled = false;
            }
        }
    }
}

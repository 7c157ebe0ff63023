/*
 * Shows a picked-up item's sprite floating up and fading out, then hides itself. SetEffect
 * restarts the animation, and Update drives it until it ends.
 */
using UnityEngine;
namespace CollectGame
{
    public class ItemEffect : MonoBehaviour
    {
        public SpriteRenderer Img;
        Vector3 StartPos = new Vector3();
        Vector3 EndPos = new Vector3();
        float Timer;

        public void SetEffect(Vector3 _Pos,Sprite _Img)
        {
            Img.sprite = _Img;
            StartPos = _Pos;
            // The sprite rises two units over the whole animation.
            EndPos = StartPos + new Vector3(0, 2, 0);
            Timer = 0;
            gameObject.SetActive(true);
            enabled = true;
        }

        private void Update()
        {
            // Doubling deltaTime makes the rise and fade take half a second; at 60 fps Timer
            // reaches 1 after 30 frames.
            Timer += Time.deltaTime*2;
            transform.position = Vector3.Lerp(StartPos, EndPos, Timer);
            Img.color= Color.Lerp(new Color(1,1,1,1), new Color(1, 1, 1, 0), Timer);
            // Turning off both the component and the object lets the same effect be reused by the
            // next SetEffect call.
            if (Timer>=1)
            {
                enabled = false;
                gameObject.SetActive(false);
            }
        }
    }
}

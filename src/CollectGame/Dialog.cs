/*
 * Shows a short text beside the player that follows it and hides itself half a second after the
 * last SetDialog call.
 */
using UnityEngine;

namespace CollectGame
{
    /// <summary>
    /// 說話（字幕）
    /// </summary>
    public class Dialog : MonoBehaviour
    {
        public GameObject Player;
        public float Timer;
        public TextMesh Txt;


        public void SetDialog(string _Str)
        {
            this.gameObject.SetActive(true);
            Txt.text = _Str;
            // Resetting the timer lets a new line restart the half-second window.
            Timer = 0;
            this.transform.position = Player.transform.position + new Vector3(0.5f, 1.25f, -0.1f);
            this.enabled = true;
        }


        /// <summary>
        /// 悄悄跟著玩家，計時0.5秒後關閉
        /// </summary>
        private void Update()
        {
            // Same offset as in SetDialog: 0.5 to the right, 1.25 up and 0.1 lower in z.
            this.transform.position = Player.transform.position + new Vector3(0.5f, 1.25f, -0.1f);
            Timer += Time.deltaTime;
            if(Timer >= 0.5f)
            {
                this.enabled = false;
                this.gameObject.SetActive(false);
            }
        }
    }
}

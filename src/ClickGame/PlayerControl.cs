/*
 * Handles taps while the game is not stopped. A press with at least one live item removes the
 * oldest, adds a point, stacks an over item, shows the click effect and plays the Click sound. The
 * player sprite switches between its pressed and released frames.
 */
using UnityEngine;

namespace ClickGame
{
    public class PlayerControl : MonoBehaviour
    {
        public ItemGenerator Item_Generator;
        public OverItemManager OverItem_Manager;
        public GameManager Game_Manager;
        public SpriteRenderer Player;
        public Sprite[] PlayerImg_Arr;

        public ClickEffect Click_Effect;

        private AudioControl SE;

        private void Start()
        {
            SE = FindObjectOfType<AudioControl>();
        }

        void Update()
        {
            if (Game_Manager.IsStop)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                // A press with no live items does nothing, not even the sprite change.
                if (Item_Generator.Item_List.Count > 0)
                {
                    Item_Generator.Clean();
                    Game_Manager.AddScore(1);
                    Player.sprite = PlayerImg_Arr[0];
                    OverItem_Manager.AddOverItem();

                    Click_Effect.Click();
                    SE.PlayAudio("Click");
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                Player.sprite = PlayerImg_Arr[1];
            }
        }
    }
}

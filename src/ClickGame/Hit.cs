/*
 * Lets the object hide itself by deactivating its own GameObject.
 */
using UnityEngine;

namespace ClickGame
{
    public class Hit : MonoBehaviour
    {
        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}

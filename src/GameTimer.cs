/*
 * Counts a time limit down while the game runs, shows whole seconds and ends the game at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimer : MonoBehaviour
{
    public GameManager Game_Manager;
    public float Timer;
    public Text txt;

    private void Start()
    {
        
    }

    private void Update()
    {
        if (Game_Manager.IsStop)
        {
            return;
        }
        Timer -= Time.deltaTime;
        // The "00" format rounds to whole seconds with at least two digits, so 7.6 shows as 08.
        txt.text = Timer.ToString("00");
        // GameOver sets IsStop unless the stage is already won, and the early return then keeps it
        // from running again.
        if (Timer<=0)
        {
            Timer = 0;
            txt.text = Timer.ToString("00");
            Game_Manager.GameOver();
        }
    }
}

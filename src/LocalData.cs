using UnityEngine;

/// <summary>
/// 玩家進度，存在PlayerPrefs
/// </summary>
public class LocalData : MonoBehaviour
{
    /// <summary>
    /// 1-based level: a new player is at 1, each finished chapter adds one.
    /// </summary>
    public int Cur_Level
    {
        get { return PlayerPrefs.GetInt("Cur_Level", 1); }
        set { PlayerPrefs.SetInt("Cur_Level", value); }
    }

    private void Awake()
    {
        //跨場景保留
        DontDestroyOnLoad(gameObject);
    }

    public void AddPlayNum()
    {
        PlayerPrefs.SetInt("PlayNum", PlayerPrefs.GetInt("PlayNum") + 1);
    }
}

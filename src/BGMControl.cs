/*
 * Plays background music loaded by name from Resources under Audio/BGM and caches clips in
 * BGM_Library. SetBGM starts a crossfade that Update runs as a small state machine in FadeStatus:
 * 1 fades the current track out, swaps in TempClip and starts it, 2 fades it back in, and 0 is
 * idle. The component disables itself when a fade ends, and SetBGM enables it again. The mute
 * choice is kept in the BGM_Stuats preference, 0 on and 1 muted.
 */
using UnityEngine;

/// <summary>
/// 背景音樂控制
/// </summary>
public class BGMControl : MonoBehaviour
{
    private System.Collections.Generic.List<AudioClip> BGM_Library = new System.Collections.Generic.List<AudioClip>();
    private AudioSource Audio_Source;
    public int Status;

    private AudioClip TempClip;

    private int FadeStatus;

    private void Start()
    {
        Audio_Source = GetComponent<AudioSource>();
        FadeStatus = 0;
        GetBGMstuats();
    }

    #region 淡入淡出功能
    private void Update()
    {
        if (FadeStatus == 1)
        {
            // At 1.75 per second a full-volume track reaches the 0.01 cutoff in about 0.57
            // seconds; the fade-in takes about as long.
            Audio_Source.volume -= Time.deltaTime * 1.75f;

            if (Audio_Source.volume < 0.01f)
            {
                Audio_Source.Stop();
                Audio_Source.clip = TempClip;
                Audio_Source.Play();
                FadeStatus = 2;
            }
        }
        else if (FadeStatus == 2)
        {
            Audio_Source.volume += Time.deltaTime * 1.75f;
            if (Audio_Source.volume > 0.99f)
            {
                FadeStatus = 0;
                // Disabling stops Update from running until the next SetBGM.
                this.enabled = false;
            }
        }
    }
    #endregion

    /// <summary>
    /// 從電話擠出獲得，最後一次BGM的開關偏好
    /// </summary>
    public void GetBGMstuats()
    {
        Status = PlayerPrefs.GetInt("BGM_Stuats");
        // A missing key reads as 0, so music starts on.
        FindObjectOfType<BGMControl>().MuteSetting(Status == 0);
    }


    /// <summary>
    /// 靜音設定
    /// </summary>
    /// <param name="_bool">true = 開啟，反之則反</param>
    public void MuteSetting(bool _bool)
    {
        Audio_Source.mute = !_bool;
        Status = _bool == true ? 0 : 1;
        PlayerPrefs.SetInt("BGM_Stuats", Status);
    }

    /// <summary>
    /// 設定BGM
    /// </summary>
    /// <param name="_str">BGM名</param>
    public void SetBGM(string _str)
    {
        // A null name stops the music at once, with no fade.
        if(_str == null)
        {
            Audio_Source.Stop();
            return;
        }

        FadeStatus = 1;
        TempClip = GetClip(_str);
        this.enabled = true;
    }


    private AudioClip GetClip(string _str)
    {
        AudioClip FindAudio = null;
        if (BGM_Library.Count > 0)
        {
            for (int i = 0; i < BGM_Library.Count; i++)
            {
                if (BGM_Library[i].name == _str)
                {
                    FindAudio = BGM_Library[i];
                    break;
                }
            }
        }

        if (FindAudio == null)
        {
            FindAudio = UnityEngine.Resources.Load<AudioClip>("Audio/BGM/" + _str);
            if (FindAudio != null)
            {
                BGM_Library.Add(FindAudio);
            }
        }

        if (FindAudio == null)
        {
            Debug.LogError("找不到背景音樂：" + _str);
        }

        return FindAudio;
    }
}

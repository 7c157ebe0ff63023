/*
 * Plays one-shot sound effects loaded by name from Resources under Audio/SE. Each loaded clip is
 * cached in Audio_Library so later lookups skip the load. The mute choice lives in the SE_Status
 * preference, 0 for on and 1 for muted; Start reads it and every MuteSetting call writes it back.
 * Audio_Source is assigned in Start, so it is null before then.
 */
using UnityEngine;

/// <summary>
/// 音效控制器
/// </summary>
public class AudioControl : MonoBehaviour
{
    private System.Collections.Generic.List<AudioClip> Audio_Library = new System.Collections.Generic.List<AudioClip>();
    
    private AudioSource Audio_Source;

    public int Status;

    private void Start()
    {
        Audio_Source = GetComponent<AudioSource>();
        GetSEstuats();
    }

    /// <summary>
    /// 從電話擠出獲得，最後一次SE的開關偏好
    /// </summary>
    public void GetSEstuats()
    {
        // A missing key reads as 0, so sound starts on. The value is applied through the first
        // AudioControl found in the scene, which stores it back.
        Status = PlayerPrefs.GetInt("SE_Status");
        FindObjectOfType<AudioControl>().MuteSetting(Status == 0);
    }

    /// <summary>
    /// 播放特殊音效
    /// </summary>
    /// <param name="_str">音效名</param>
    public void PlayAudio(string _str)
    {
        if(GetClip(_str) == null)
        {
            return;
        }
        // Pan is reset to center because the three-argument overload leaves its own value on the
        // shared source.
        Audio_Source.panStereo = 0;
        Audio_Source.PlayOneShot(GetClip(_str));
    }


    /// <summary>
    /// 播放一般音效
    /// </summary>
    /// <param name="_str">音效名</param>
    /// <param name="_value">音量設定</param>
    public void PlayAudio(string _str, float _value)
    {
        if (GetClip(_str) == null)
        {
            return;
        }
        Audio_Source.panStereo = 0;
        Audio_Source.PlayOneShot(GetClip(_str), _value);
    }



    /// <summary>
    /// 播放一般音效
    /// </summary>
    /// <param name="_str">音效名</param>
    /// <param name="_value">音量設定</param>
    public void PlayAudio(string _str, float _value,float _Dir)
    {
        if (GetClip(_str) == null)
        {
            return;
        }
        // _Dir becomes panStereo, from -1 for full left to 1 for full right.
        Audio_Source.panStereo = _Dir;
        Audio_Source.PlayOneShot(GetClip(_str), _value);
    }


    /// <summary>
    /// 靜音設定
    /// </summary>
    /// <param name="_bool">true = 開啟，反之則反</param>
    public void MuteSetting(bool _bool)
    {
        Audio_Source.mute = !_bool;
        Status = _bool == true ? 0 : 1;
        PlayerPrefs.SetInt("SE_Status", Status);
    }


    private AudioClip GetClip(string _str)
    {
        AudioClip FindAudio = null;
        if (Audio_Library.Count > 0)
        {
            for (int i = 0; i < Audio_Library.Count; i++)
            {
                if (Audio_Library[i].name == _str)
                {
                    FindAudio = Audio_Library[i];
                    break;
                }
            }
        }

        // On a cache miss the clip is loaded and kept only if it exists, so an unknown name is
        // retried and logged on every call.
        if (FindAudio == null)
        {
            FindAudio = Resources.Load<AudioClip>("Audio/SE/" + _str);
            if (FindAudio != null)
            {
                Audio_Library.Add(FindAudio);
            }
        }

        if (FindAudio == null)
        {
            Debug.LogError("找不到音效：" + _str);
        }

        return FindAudio;
    }
}

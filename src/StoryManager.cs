using UnityEngine;

/// <summary>
/// 故事管理，跨場景記住要播放的章節
/// </summary>
public class StoryManager : MonoBehaviour
{
    //要播放的章節(0開始)
    public int CurIndex;
    //從日記重看
    public bool IsBack;

    public string[] StoryTitle_Arr = { "3岁的圣诞节", "9岁的圣诞节", "15岁的圣诞节", "21岁的圣诞节", "27岁的圣诞节", "33岁的圣诞节" };

    private void Awake()
    {
        //跨場景保留
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// 讀取 Resources/Story 裡的章節
    /// </summary>
    public TextAsset GetCurStoryData()
    {
        return Resources.Load<TextAsset>("Story/" + CurIndex);
    }
}

/*
 * Looks up sprites for the game: title backgrounds by index from an array, and story pictures by
 * name from a sprite atlas. It logs a warning when one is not found.
 */
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// 圖片管理器
/// </summary>
public class ImageManager : MonoBehaviour
{
    //Bg
    public Sprite[] TitleBg_Arr;

    //SpriteAtlas
    public SpriteAtlas Story_Atlas;

    //根據索引拿背景圖
    public Sprite GetTitleBg(int _Index)
    {
        // The warning is logged before the lookup, which still runs with the same index.
        if (_Index>TitleBg_Arr.Length-1)
        {
            Debug.LogWarning("找不到TitleBg：" + _Index);//txt找不到圖
        }

        return TitleBg_Arr[_Index];
    }

    //根據名稱拿劇情圖
    public Sprite GetStoryPic(string _name)
    {
        Sprite temp = Story_Atlas.GetSprite(_name);

        // After the warning, null is passed back to the caller.
        if (temp == null)
        {
            Debug.LogWarning("找不到StoryImg:" + _name);
        }

        return temp;
    }
}

/// <summary>
/// 一筆劇情資料："n" 保留，"-1" 隱藏或清除
/// </summary>
public class StoryData
{
    public string BGM;
    public string SE;
    public string view;
    public string text;
    public string name;
}

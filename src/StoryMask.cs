using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Fades a black overlay over one second, then fires one callback. Lerp clamps Timer to 1, so at
/// Timer 0.5 alpha is 0.5.
/// </summary>
public class StoryMask : MonoBehaviour
{
    public bool IsFadeIn;
    public Image Mask;

    public float Timer;

    Color StartColor = new Color(0, 0, 0, 1f);
    Color EndColor = new Color(0, 0, 0, 0f);

    UnityEvent m_Event = new UnityEvent();

    private void Update()
    {
        Timer += Time.deltaTime;

        //計算出遮罩的顏色
        Mask.color = Color.Lerp(StartColor, EndColor, Timer);

        if (Timer >= 1)
        {
            //時間結束
            //啟動事件並且關閉腳本
            // The component disables itself, so the callback fires only once per fade. It does
            // so first, so a callback can start the next fade.
            enabled = false;
            // The mask blocks clicks only while a fade is running.
            Mask.raycastTarget = false;
            m_Event.Invoke();
        }
    }

    public void FadeIn(UnityAction _Action)
    {
        //將事件修改
        m_Event.RemoveAllListeners();
        m_Event.AddListener(_Action);

        //初始化遮罩顏色
        StartColor = new Color(0, 0, 0, 1f);
        EndColor = new Color(0, 0, 0, 0f);

        Timer = 0;

        Mask.color = StartColor;

        // Update turned this off at the end of the last fade.
        enabled = true;

        gameObject.SetActive(true);

        //啟動碰撞判定
        Mask.raycastTarget = true;
    }

    public void FadeOut(UnityAction _Action)
    {
        //將事件修改
        m_Event.RemoveAllListeners();
        m_Event.AddListener(_Action);

        //初始化遮罩顏色
        StartColor = new Color(0, 0, 0, 0);
        EndColor = new Color(0, 0, 0, 1f);

        Timer = 0;

        Mask.color = StartColor;

        enabled = true;

        gameObject.SetActive(true);

        //啟動碰撞判定
        Mask.raycastTarget = true;
    }
}

/*
 * Displays a 0–1 progress value as an image fill and a text, and makes the text pop from 1.25 back
 * to normal size each time the value is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameProgress : MonoBehaviour
{
    public Image m_Img;
    public Text Txt;
    [Range(0,1)]
    public float Value;
    float Timer;

    Vector3 StartSize = new Vector3(1.25f, 1.25f, 1.25f);
    Vector3 EndSize = new Vector3(1, 1, 1);

    public void SetProgress(float _Value)
    {
        Value = _Value;
        // fillAmount takes the value directly, so 0.5 fills half the image.
        m_Img.fillAmount = Value;
        enabled = true;
        Txt.transform.localScale = StartSize;
        Timer = 0;
    }
    public void SetProgress(float _Value,string _Txt)
    {
        Value = _Value;
        m_Img.fillAmount = Value;
        Txt.text = _Txt;
        enabled = true;
        Txt.transform.localScale = StartSize;
        Timer = 0;
    }

    private void Update()
    {
        // The factor of 5 makes the pop last 0.2 s, after which the component turns itself off
        // until the next SetProgress.
        Timer += Time.deltaTime*5;
        Txt.transform.localScale = Vector3.Lerp(StartSize, EndSize, Timer);
        if (Timer>=1)
        {
            enabled = false;
        }
    }
}

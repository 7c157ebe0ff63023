/*
 * Pops up a grade image with a springy scale. SetInfo resets and starts the animation, Update
 * grows the group from zero and lets it bounce around 1 until it settles, and Hide removes it.
 */
using UnityEngine;
public class GameDialog : MonoBehaviour
{
    public SpriteRenderer Img;
    public Sprite[] Img_Arr;
    public GameObject Group;

    float timer;
    float Speed;
    float targetValue;
    float TempValue;
    float SpeedValue = 0.7f;//處理時間線，現實時間0.5秒處理超過

    public void SetInfo(int _Index)
    {
        Img.sprite = Img_Arr[_Index];
        timer = 0;
        Speed = 0;
        TempValue = 0;
        targetValue = 1.25f;
        Group.transform.localScale = Vector3.zero;
        enabled = true;
        Group.SetActive(true);
    }

    public void Hide()
    {
        Group.SetActive(false);
    }

    public void Update()
    {
        timer += Time.deltaTime;
        // timer keeps growing across segments and is added every frame, so each bounce runs faster
        // than the last.
        Speed += timer*SpeedValue;
        //速度變化攤平
        Group.transform.localScale = Vector3.Lerp(Vector3.one * TempValue, Vector3.one * targetValue, Speed);
        if (Speed>=1)
        {
            Speed = 0;
            TempValue = targetValue;
            // Each new target lands on the other side of 1, at the old gap divided by 1.65: 1.25,
            // then 0.848, 1.092 and 0.944. At 1.034 the gap is under 0.05, so the scale snaps to 1
            // and stops.
            targetValue = 1f + (1 - targetValue) / 1.65f;
            if (Mathf.Abs(1 - targetValue)<0.05f)
            {
                Group.transform.localScale = Vector3.one;
                enabled = false;
            }
        }
    }
}

/*
 * Shows the ready group, counts 3, 2, 1 a second apart in Txt, then hides the group and runs the
 * given action once, about three seconds after SetReady.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 開始前倒數 3、2、1，結束後呼叫一次動作
/// </summary>
public class ReadyPage : MonoBehaviour
{
    public GameObject Group;
    public Text Txt;

    public void SetReady(UnityAction _Action)
    {
        Group.SetActive(true);
        StartCoroutine(CountDown(_Action));
    }

    IEnumerator CountDown(UnityAction _Action)
    {
        for (int i = 3; i > 0; i--)
        {
            Txt.text = i.ToString();
            yield return new WaitForSeconds(1);
        }
        Group.SetActive(false);
        _Action();
    }
}

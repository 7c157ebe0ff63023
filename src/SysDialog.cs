/*
 * Drives one reusable system dialog whose Yes, No and OK buttons are rewired on every SetDialog
 * call. The overloads differ in which buttons appear and whether a click also closes the Group.
 * Because the buttons are reused, each overload clears earlier runtime listeners before adding its
 * own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SysDialog : MonoBehaviour
{
    public Text Title_txt;


    public GameObject Group;
    public Button Yes_btn;
    public Button No_btn;
    public Button OK_btn;

    public Text Info_txt;

    public void Start()
    {
        Title_txt.text = "系统讯息";
    }

    public void SetDialog(string _Info, string _Y , string _N, UnityAction _Action)
    {
        //设置
        Yes_btn.GetComponentInChildren<Text>().text = _Y;
        Yes_btn.gameObject.SetActive(true);
        Yes_btn.onClick.RemoveAllListeners();
        Yes_btn.onClick.AddListener(_Action);
        Yes_btn.onClick.AddListener(CloseDialog);
        // The ads overload may have left the Yes tint at disabledColor, so the normal color is
        // restored here.
        Yes_btn.image.color = Yes_btn.colors.normalColor;

        No_btn.GetComponentInChildren<Text>().text = _N;
        No_btn.gameObject.SetActive(true);
        No_btn.onClick.RemoveAllListeners();
        No_btn.onClick.AddListener(CloseDialog);

        OK_btn.gameObject.SetActive(false);

        //内容
        Info_txt.text = _Info;

        //开启
        Group.gameObject.SetActive(true);
    }

    public void SetDialog(string _Info, string _Y, string _N, UnityAction Y_Action, UnityAction N_Action, bool IsAds)
    {
        //设置
        Yes_btn.GetComponentInChildren<Text>().text = _Y;
        Yes_btn.gameObject.SetActive(true);
        Yes_btn.onClick.RemoveAllListeners();

        // Without ads, the Yes button stays clickable but looks disabled. A click opens the no-ads
        // notice instead of running Y_Action.
        if (IsAds)
        {
            Yes_btn.image.color = Yes_btn.colors.normalColor;
            Yes_btn.onClick.AddListener(Y_Action);
        }
        else
        {

            Yes_btn.image.color = Yes_btn.colors.disabledColor;
            Yes_btn.onClick.AddListener(ShowNoAdsDialog);
        }
        
        

        No_btn.GetComponentInChildren<Text>().text = _N;
        No_btn.gameObject.SetActive(true);
        No_btn.onClick.RemoveAllListeners();
        // Neither action is followed by CloseDialog, so the dialog stays open unless the passed
        // actions close it.
        No_btn.onClick.AddListener(N_Action);

        OK_btn.gameObject.SetActive(false);

        //内容
        Info_txt.text = _Info;

        //开启
        Group.gameObject.SetActive(true);
    }

    public void SetDialog(string _Info , string _OK)
    {
        Yes_btn.gameObject.SetActive(false);
        No_btn.gameObject.SetActive(false);

        OK_btn.gameObject.SetActive(true);
        OK_btn.GetComponentInChildren<Text>().text = _OK;
        OK_btn.onClick.RemoveAllListeners();
        OK_btn.onClick.AddListener(CloseDialog);

        Info_txt.text = _Info;

        Group.gameObject.SetActive(true);
    }

    public void SetDialog(string _Info, string _OK , UnityAction _Action)
    {
        Yes_btn.gameObject.SetActive(false);
        No_btn.gameObject.SetActive(false);

        OK_btn.gameObject.SetActive(true);
        OK_btn.GetComponentInChildren<Text>().text = _OK;
        OK_btn.onClick.RemoveAllListeners();
        // Unlike the OK-only overload, OK here runs only _Action and does not close the Group
        // itself.
        OK_btn.onClick.AddListener(_Action);

        Info_txt.text = _Info;

        Group.gameObject.SetActive(true);
    }

    public void ShowNoAdsDialog()
    {
        // Reuses the same Group, replacing the two-button layout with a single OK button that
        // closes it.
        SetDialog("真是可惜，目前似乎无法调用到广告", "确定");
    }

    public void CloseDialog()
    {
        Group.gameObject.SetActive(false);
    }
    
}

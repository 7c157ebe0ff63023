using UnityEngine;

/// <summary>
/// 設定頁
/// </summary>
public class SetupPage : MonoBehaviour
{
}

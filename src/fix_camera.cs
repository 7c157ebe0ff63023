/*
 * Sets the orthographic camera size once at startup so that the base width stays fully visible on
 * narrower screens.
 */
using UnityEngine;

public class fix_camera : MonoBehaviour {
    public Camera camera;
    public float baseWidth = 1024;
    //横幅
    public float baseHeight = 768;
    //縦幅
    public float baseOrthographicSize = 5;
    //正射影モード時の基準となるカメラの表示サイズ

    private void Awake()
    {
        // For a 1080x1920 portrait screen, 1920/1080 × 1024/768 × 5 ≈ 11.85. For 1920x1080, the
        // result is 3.75, which is raised to 5.
        float orthographicSize = (float)Screen.height / Screen.width * baseWidth / baseHeight * baseOrthographicSize;
        camera.orthographicSize = Mathf.Max(orthographicSize, baseOrthographicSize);
        //スクリーンの解像度によって、縦に表示しきれない時はカメラのサイズを変更します
    }
}

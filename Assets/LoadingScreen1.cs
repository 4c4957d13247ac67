/*
 * Shows a frame-counted loading screen: Update adds one to LoadProgress each frame and loads scene
 * index 3 once it reaches 157, while OnGUI draws a background and a bar as wide as LoadProgress,
 * laid out in 480x320 units.
 */
using UnityEngine;

public class LoadingScreen1 : MonoBehaviour
{
    private int LoadProgress;
    public Texture2D backgroundTextureLoad;
    public GUIStyle line;
    public GUIStyle line1;
    private int LoadLevel = 3;

    void Update()
    {
        LoadProgress += 1;
        if (LoadProgress >= 157)
        {
            LoadLevel = 200;
        }
        if (LoadLevel >= 200) Application.LoadLevel(3);
    }


    void OnGUI()
    {
        AutoResize(480, 320);
        if (backgroundTextureLoad != null)
        {
            GUI.DrawTexture(new Rect(0, 0, 480, 320), backgroundTextureLoad);
        }
        GUI.Box(new Rect(240, 280, 230, 28), string.Empty, line1);
        // The bar peaks near 157 wide, so its right edge (309+157=466) stays inside the backing
        // box's edge (240+230=470).
        GUI.Box(new Rect(309, 280, LoadProgress, 28), string.Empty, line);
    }
    public static void AutoResize(int screenWidth, int screenHeight)
    {
        Vector2 scaleRatio = new Vector2((float)Screen.width /
           screenWidth, (float)Screen.height / screenHeight);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,
           new Vector3(scaleRatio.x, scaleRatio.y, 1.0f));
    }
}

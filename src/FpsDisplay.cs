/*
 * Persistent singleton that draws a smoothed frame time and frame rate in the top-left corner
 * through OnGUI.
 */
using UnityEngine;

public class FpsDisplay : MonoBehaviour
{
    public static FpsDisplay Instance;

    private float deltaTime = 0.0f;

    private void Awake()
    {
        // if the singleton hasn't been initialized yet
        if (Instance == false)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        } 
    }

    private void Update()
    {
        // Moving average: each frame moves the estimate 10% toward the latest delta, e.g. 0.020
        // and a 0.030 frame give 0.021.
        deltaTime += ((Time.deltaTime - deltaTime) * 0.1f);
    }

    private void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // Integer math: a 1080-pixel screen gives a 43-pixel label height and font size.
        Rect rect = new Rect(0, 0, w, h * 2 / 50);

        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 50;

        style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);

        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;

        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);

        GUI.Label(rect, text, style);
    }
}

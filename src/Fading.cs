using UnityEngine;

public class Fading : MonoBehaviour
{
    public CanvasGroup overlay;
    public float fadeLength = 1.0f;
    int fadeDirection = -1;

    void Update()
    {
        overlay.alpha = Mathf.Clamp01(overlay.alpha + fadeDirection * Time.deltaTime / fadeLength);
    }

    // 1 fades to black, -1 back; returns the seconds the fade takes
    public float BeginFade(int direction)
    {
        fadeDirection = direction;
        return fadeLength;
    }
}

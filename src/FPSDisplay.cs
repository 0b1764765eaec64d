/*
 * Writes a frame rate into a UI text every frame, from a frame time averaged by moving a tenth of
 * the way toward each new sample.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime = 0.0f;
    float fps;
    public Text DisplayText;

    // Update is called once per frame
    void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        fps = 1.0f / deltaTime;
        DisplayText.text = "Current FPS is : " + fps;
    }
	
	
}

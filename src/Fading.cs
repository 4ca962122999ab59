using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Screen fade. BeginFade(1) darkens the full-screen overlay to black and BeginFade(-1) clears it
/// again, each over about a second.
/// </summary>
public class Fading : MonoBehaviour
{
    public Image FadeImage;                                                       //Full-screen overlay image
    private float alpha;
    private int fadeDir = -1;

    // Update is called once per frame
    void Update()
    {
        alpha = Mathf.Clamp01(alpha + fadeDir * Time.deltaTime);
        FadeImage.SetTransparency(alpha);
    }

    /// <summary>
    /// Starts fading toward black for 1, back to clear for -1
    /// </summary>
    public void BeginFade(int direction)
    {
        fadeDir = direction;
    }
}

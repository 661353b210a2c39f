/*
 * The text starts at fadedColor. FadeInText or FadeOutText restarts the timer and picks a
 * direction, then Update blends the color over fadingDuration seconds.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class UITextFader : MonoBehaviour
{
    public float fadingDuration;
    public Color fadedColor, shownColor;

    Text text;
    float timeSinceFadeStart;
    bool isFading, isFadingIn;

    void Start()
    {
        text = GetComponent<Text>();
        text.color = fadedColor;
    }

    void Update()
    {
        if (isFading)
        {
            timeSinceFadeStart += Time.deltaTime;
            // For example, with fadingDuration 2, after 0.5 s the proportion is 0.25. Color.Lerp
            // clamps values above 1, so the last frame lands exactly on the target color.
            float proportion = timeSinceFadeStart / fadingDuration;
            if (isFadingIn)
            {
                text.color = Color.Lerp(fadedColor, shownColor, proportion);
            }
            else
            {
                text.color = Color.Lerp(shownColor, fadedColor, proportion);
            }

            if (proportion >= 1f)
            {
                isFading = false;
            }
        }
    }

    public void FadeOutText()
    {
        // Calling this during a fade restarts from shownColor, not from the current color.
        timeSinceFadeStart = 0;
        isFading = true;
        isFadingIn = false;
    }

    public void FadeInText()
    {
        timeSinceFadeStart = 0;
        isFading = true;
        isFadingIn = true;
    }
}

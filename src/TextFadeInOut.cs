/*
 * Fades a GUIText in, holds it, fades it out, then stops driving its colour. Start copies the
 * material, keeps its RGB, sets alpha to 0, scales the offset and font size to the screen, and
 * enters FADEIN. Update then runs one state method per frame: FADEIN for 1 s, WAIT for waitTime,
 * FADEOUT for 1 s, then UNSET, which Update ignores. With the default waitTime of 2 s, the whole
 * cycle takes a little over 4 s.
 */
using UnityEngine;

public class TextFadeInOut : MonoBehaviour
{
    public enum TextFadeInOutStates
    {
        FADEIN = 0,
        FADEOUT,
        WAIT,
        UNSET
    }

    public TextFadeInOutStates state;

    private float timeLeft;
    private float currentTime;

    private float origRed,origGreen,origBlue;
    private float fadeDuration = 1.0f;

    public float waitTime = 2.0f;

    private void Start()
    {
        // The colour is read in Start so that it picks up a colour set by another script's Awake.
        // Only RGB is kept; the alpha is driven by the fade. The text fades its own copy of the
        // material, so texts sharing a font fade apart.
        GetComponent<GUIText>().material = new Material(GetComponent<GUIText>().material);
        origBlue = GetComponent<GUIText>().material.color.b;
        origGreen = GetComponent<GUIText>().material.color.g;
        origRed = GetComponent<GUIText>().material.color.r;

        
        GetComponent<GUIText>().material.color = new Color(origRed, origGreen,origBlue, 0);
        // The offset and font size are treated as set for a 1024 by 768 screen. On 1920 by 1080,
        // an offset of (100, 50) becomes (187.5, 70.3125). A font size of 20 becomes 20 x 1.40625
        // = 28.125, which the int cast cuts to 28. This runs once, so later resolution changes are
        // not followed.
        Vector2 fixOffset = new Vector2((GetComponent<GUIText>().pixelOffset.x * (Screen.width / 1024f)),
                                  (GetComponent<GUIText>().pixelOffset.y * (Screen.height / 768f)));
        GetComponent<GUIText>().pixelOffset = fixOffset;
        GetComponent<GUIText>().fontSize = (int) (GetComponent<GUIText>().fontSize * (Screen.height / 768f));
        setFadeInState();
    }

    private void setFadeInState()
    {
        state = TextFadeInOutStates.FADEIN;
        currentTime = fadeDuration;
    }

    /// <summary>
    /// The fade-out counts currentTime down from 0 to -fadeDuration. So currentTime / -fadeDuration
    /// rises from 0 to 1 and alpha falls from 1 to 0; at -0.25 s, alpha is 0.75.
    /// </summary>
    private void setFadeOutState()
    {
        state = TextFadeInOutStates.FADEOUT;
        currentTime = 0;
    }

    private void setWaitState()
    {
        state = TextFadeInOutStates.WAIT;
        currentTime = waitTime;
    }

    /// <summary>
    /// Update has no case for UNSET, so from here on the component leaves the colour alone and
    /// never changes state again.
    /// </summary>
    private void setUnsetState()
    {
        state = TextFadeInOutStates.UNSET;
    }

    private void FadeInBehaviour()
    {
        currentTime -= Time.deltaTime;
        // Alpha comes from time only. With 1 s fade and 0.25 s left, alpha is 1 - 0.25 = 0.75.
        float cAlpha = currentTime/fadeDuration;
        if(cAlpha > 1)
            cAlpha = 1;

        GetComponent<GUIText>().material.color = new Color(origRed, origGreen, origBlue, (1 - cAlpha));
        
        if (currentTime < 0)
        {
            setWaitState();
        }
    }

    private void FadeOutBehaviour()
    {
        currentTime -= Time.deltaTime;
        float cAlpha = currentTime / (-fadeDuration);
        if(cAlpha < 0)
            cAlpha = 0;
        GetComponent<GUIText>().material.color = new Color(origRed, origGreen, origBlue, (1 - cAlpha));
        if (currentTime < -fadeDuration)
        {
            setUnsetState();
        }
    }

    private void WaitBehaviour()
    {
        currentTime -= Time.deltaTime;
        if (currentTime < 0)
        {
            setFadeOutState();
        }
    }

    private void Update()
    {
        switch (state)
        {
            case TextFadeInOutStates.FADEIN:
                FadeInBehaviour();
                break;
            case TextFadeInOutStates.FADEOUT:
                FadeOutBehaviour();
                break;
            case TextFadeInOutStates.WAIT:
                WaitBehaviour();
                break;
        }
    }
}

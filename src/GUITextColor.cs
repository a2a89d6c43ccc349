using UnityEngine;

/// <summary>
/// Sets the text's font colour once, fully transparent, from the three Inspector components (0 to 1
/// each).
/// </summary>
public class GUITextColor : MonoBehaviour
{
    public float red;
    public float green;
    public float blue;
   
    private void Awake()
    {
        // Alpha 0 keeps the text invisible until something fades it in. Awake runs before Start,
        // so TextFadeInOut on the same object reads these RGB values as its originals. The text
        // gets its own copy of the font material, so texts sharing a font keep their colours.
        GetComponent<GUIText>().material = new Material(GetComponent<GUIText>().font.material);
        GetComponent<GUIText>().material.color = new Color(red, green, blue, 0);
    }

    private void Update()
    {
    
    }
}

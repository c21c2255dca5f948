/*
 * A text box that shows one jamo and styles itself by shape. Consonants shrink evenly and take the
 * consonant colour and sprite. Horizontal vowels are squashed in height and vertical vowels in
 * width, and both take the vowel colour and sprite. The shape is returned to the caller.
 */
using UnityEngine;

public class JamoBoxScript : TextBox
{
    private const float JAUM_SCALE = 0.7f;
    private const float MOUM_SCALE = 0.5f;

    public Sprite jaumBox;
    public Sprite moumBox;

    public Color jaumColor;
    public Color moumColor;

    public int setJamo(char jamoInput)
    {
        setText(jamoInput);

        int format_shape = JamoMatching.getJamoShape(jamoInput);

        switch (format_shape)
        {
            case JamoMatching.SHAPE_JAUM:
                // Scaling multiplies the current scale, so calling setJamo twice on one box
                // shrinks it twice. With JAUM_SCALE 0.7, two calls give 0.49.
                getChildImage().localScale *= JAUM_SCALE;

                GetComponentInChildren<TextMesh>().color = jaumColor;
                GetComponentInChildren<SpriteRenderer>().sprite = jaumBox;

                break;

            case JamoMatching.SHAPE_MOUM_HORIZONTAL:
                Vector2 vectorBelow = getChildImage().localScale;
                vectorBelow.y *= MOUM_SCALE;
                getChildImage().localScale = vectorBelow;

                GetComponentInChildren<TextMesh>().color = moumColor;
                GetComponentInChildren<SpriteRenderer>().sprite = moumBox;

                break;

            case JamoMatching.SHAPE_MOUM_VERTICAL:
                Vector2 vectorRight = getChildImage().localScale;
                vectorRight.x *= MOUM_SCALE;
                getChildImage().localScale = vectorRight;

                GetComponentInChildren<TextMesh>().color = moumColor;
                GetComponentInChildren<SpriteRenderer>().sprite = moumBox;

                break;

            // Any other shape leaves the box unstyled, but the text is still set and the shape is
            // still returned.
            default:
                break;
        }

        return format_shape;
    }
    
}

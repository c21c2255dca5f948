/*
 * Defines six layout type codes: three vowel placements, each with and without a final. A private
 * setType switches on these codes.
 */
using UnityEngine;

public class JamoPanelSetterScript : MonoBehaviour {

    /// <summary>
    /// Each WITH_JONG code is its plain counterpart plus 3.
    /// </summary>
    public const int TYPE_MOUM_BELOW = 0;
    public const int TYPE_MOUM_RIGHT = 1;
    public const int TYPE_MOUM_BR = 2;

    public const int TYPE_MOUM_BELOW_WITH_JONG = 3;
    public const int TYPE_MOUM_RIGHT_WITH_JONG = 4;
    public const int TYPE_MOUM_BR_WITH_JONG = 5;


    private void setType(int typeInput)
    {
        switch(typeInput)
        {
            case TYPE_MOUM_BELOW:
                break;

            case TYPE_MOUM_RIGHT:
                break;

            case TYPE_MOUM_BR:
                break;

            case TYPE_MOUM_BELOW_WITH_JONG:
                break;

            case TYPE_MOUM_RIGHT_WITH_JONG:
                break;

            case TYPE_MOUM_BR_WITH_JONG:
                break;

        }

    }

}

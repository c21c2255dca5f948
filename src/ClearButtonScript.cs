/*
 * Adds nothing to MenuButtonScript, so clear buttons act as plain menu buttons under their own
 * component type.
 */
using UnityEngine;

public class ClearButtonScript : MenuButtonScript {
}

/*
 * Declares a TextScript subtype that adds no members of its own.
 */
using UnityEngine;

public class HealthScript : TextScript {
}

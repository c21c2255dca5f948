using UnityEngine;

/// <summary>
/// Adds nothing to TextScript; exists as a distinct component type.
/// </summary>
public class PointScript : TextScript {
} // class PointScript

using UnityEngine;

/// <summary>
/// Marks the main menu's save tester pop-up, which MainMenuControllerScript shows and hides.
/// </summary>
public class SaveTestSCript : MonoBehaviour
{
}

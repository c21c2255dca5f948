// Stand-in for the in-app purchase helper: keeps the scene object it is given; nothing is ever bought.
using UnityEngine;

public static class SHLIAP
{
    public static MonoBehaviour MainObject { get; private set; }

    public static void setMainObject(MonoBehaviour mainObject) { MainObject = mainObject; }
}

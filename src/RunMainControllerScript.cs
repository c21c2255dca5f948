/*
 * Declares a GameMainScript subclass that adds no members of its own.
 */
using UnityEngine;

public class RunMainControllerScript : GameMainScript {

}

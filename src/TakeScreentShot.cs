/*
 * Stores screenshot settings only: a dontDestroy flag, two key bindings and a file name.
 */
using UnityEngine;


public class TakeScreentShot : MonoBehaviour
{
    public bool dontDestroy;
    public KeyCode keyCodeTakeScreen = KeyCode.T;
    public KeyCode keyCodePause = KeyCode.Tab;
    private string ScreenshotName = "screenshot.png";
}

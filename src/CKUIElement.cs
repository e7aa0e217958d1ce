/*
 * Holds a component name and a class name, defaulting to GameObject.
 */
using UnityEngine;

public class CKUIElement : MonoBehaviour
{
    public string ComponentName;
    public string ComponentClassName = "GameObject";
}

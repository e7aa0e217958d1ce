/*
 * Component that holds one public integer on a GameObject.
 */
using UnityEngine;
public class IntComponent : MonoBehaviour
{
    public int data;
}

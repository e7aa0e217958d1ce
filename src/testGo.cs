using UnityEngine;

/// <summary>
/// Test-mode helper (Test.cs, key C): Test2 plays the merge effect.
/// </summary>
public class testGo : MonoBehaviour
{
    public void Test2()
    {
        EffHeCheng.instance.onPlayEffHeCheng();
    }
}

/*
 * Provides debug key bindings that act only while the project entry reports test mode. The keys
 * open UI panels, play animations, or show a money reward popup. Start also creates a helper
 * object whose Test2 is run on key C.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	GameObject go;
	testGo testgo;
    void Start()
    {
		go = new GameObject("go");
		testgo = go.AddComponent<testGo>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!CTProjectEntry.inst.IsTest)
        { 
            return;
        }
        if (Input.GetKeyDown(KeyCode.M))
            Page_PrinceUnLockPanel.inst.PlayPrinceUnLock(3, true);

        if (Input.GetKeyDown(KeyCode.N))
        {
            GameWindow.inst.princeSkeletonAnimation.gameObject.SetActive(true);
            GameWindow.inst.helps.gameObject.SetActive(true);
            GameWindow.inst.helps.GetComponent<HelpManager>().PlayTween();
        }
        if (Input.GetKeyDown(KeyCode.B))
            Page_BattleGridUnlockPanel.inst.Show();

        if (Input.GetKeyDown(KeyCode.V))
        {
            GetMoneyWindow.inst.SetDataAndShow(SLongNumberCalculator.multiply("1000000", 5), SLongMoneyManager.MoneyType.Money1);
        }
        if (Input.GetKeyDown(KeyCode.C)) {
			// The helper object is active only for the duration of the Test2 call.
			go.SetActive(true);
			testgo.Test2();
			go.SetActive(false);
		}
    }
}

// Stand-in for the Umeng analytics glue (UmenManager): events only log, as no analytics server is reached.
using UnityEngine;

/// <summary>Analytics events: level start/finish and payments.</summary>
public class UmenManager
{
    private static UmenManager instance;

    public static UmenManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UmenManager();
            }
            return instance;
        }
    }

    public void StartLevel(int level)
    {
        Debug.Log("Umeng: start level " + level);
    }

    public void FinishLevel(int level)
    {
        Debug.Log("Umeng: finish level " + level);
    }

    public void onPay(string item)
    {
        Debug.Log("Umeng: pay " + item);
    }
}

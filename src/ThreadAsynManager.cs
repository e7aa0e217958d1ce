/*
 * Singleton MonoBehaviour whose Init does nothing.
 */
using UnityEngine;

public class ThreadAsynManager : SingerMonoObject<ThreadAsynManager>
{
    public void Init(){
    }
}

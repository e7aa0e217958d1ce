// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaObject/AndroidJavaClass) and the device
// behind it: the activity com.unity3d.player.UnityPlayer.currentActivity with the game's Java methods.
// showVideoADS plays the ad and answers "success"; pay is billing and answers nothing (unpaid) unless
// a test sets AndroidJavaObject.TestPaid; isShowADS is true; getCallBackPayID is -1; the rest log.
// Answers reach the game as UnitySendMessage does: on the next frame, by object name and method name.
namespace UnityEngine
{
    /// <summary>A Java object reached through JNI; here the stand-in device's objects.</summary>
    public class AndroidJavaObject
    {
        /// <summary>Test hook (only tests set it): when true the device's "pay" answers paid.</summary>
        public static bool TestPaid = false;

        private const string ActivityClass = "com.unity3d.player.UnityPlayerActivity";

        private readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        /// <summary>Calls a void Java method.</summary>
        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            if (className != ActivityClass)
            {
                return;
            }
            if (methodName == "showVideoADS")
            {
                // The ad plays to its end: the reward answer comes on the next frame.
                SendToGame((string)args[0], (string)args[1], "success");
            }
            else if (methodName == "pay" && TestPaid)
            {
                SendToGame((string)args[0], (string)args[1], (string)args[2]);
            }
        }

        /// <summary>Calls a Java method that returns a value.</summary>
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Debug.Log("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            if (className == ActivityClass)
            {
                if (methodName == "isShowADS")
                {
                    return (ReturnType)(object)true;
                }
                if (methodName == "getCallBackPayID")
                {
                    return (ReturnType)(object)(-1);
                }
            }
            return default(ReturnType);
        }

        /// <summary>Reads a static Java field; UnityPlayer.currentActivity is the game's activity.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                return (FieldType)(object)new AndroidJavaObject(ActivityClass);
            }
            Debug.Log("Android " + className + "." + fieldName + " is not known here");
            return default(FieldType);
        }

        /// <summary>UnitySendMessage: on the next frame, methodName(message) on the object named gameObjectName.</summary>
        private static void SendToGame(string gameObjectName, string methodName, string message)
        {
            EngineHost.NextFrame(() =>
            {
                GameObject go = GameObject.Find(gameObjectName);
                if (go == null)
                {
                    Debug.Log("Android: no object " + gameObjectName + " for " + methodName);
                    return;
                }
                go.SendMessage(methodName, message);
            });
        }
    }

    /// <summary>A Java class: its static fields and methods.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

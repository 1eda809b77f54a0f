// Stand-in for the game's Android side (com.unity3d.player.UnityPlayer's currentActivity): ads and
// carrier billing are not here. Each call is answered as the Java side would, by UnitySendMessage
// on the next frame. Billing answers unpaid; only a test's own call to AnswerPaid changes that.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        static bool paid;

        public static void AnswerPaid(bool value) { paid = value; }

        public void CallStatic(string methodName, params object[] args)
        {
            string arg = args.Length > 0 ? args[0] + "" : "";
            Debug.Log("Android: " + methodName + "(" + arg + ")");
            switch (methodName)
            {
                case "getAdSwitch": Send("GUICamera", "SwitchPay", Switch("AD_SWITCH")); break;
                case "getBlackSwitch": Send("GUICamera", "BlackPay", Switch("BLACK_SWITCH")); break;
                case "order_pay": Send("GUICamera", paid ? "OnOrderSuccess" : "OnOrderFailed", arg); break;
                case "Video":
                    if (arg == "0") Send("GUICamera", "OnClickAdvert", arg);
                    if (arg == "7") Send("Player", "Reward_Player", arg);
                    if (arg == "8") Send("Player", "Reward_Skateboard", arg);
                    if (arg == "9") Send("GUICamera", "ButtonFreeRelive", arg);
                    break;
            }
        }

        static string Switch(string variable) { return Environment.GetEnvironmentVariable(variable) ?? "0"; }

        // UnitySendMessage(objectName, methodName, message)
        static void Send(string objectName, string methodName, string message)
        {
            Engine.Later(() =>
            {
                GameObject go = GameObject.Find(objectName);
                if (go != null) go.SendMessage(methodName, message);
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }
    }
}

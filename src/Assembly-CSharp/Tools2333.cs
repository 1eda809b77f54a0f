/*
 * Daily usage limits kept in PlayerPrefs under keys built from today's long date string, plus a
 * component that exercises them. Reading LoginEvryDayCounter or EvryDayReLifeCounter consumes one
 * use: it returns true and increments today's count until MaxCount is reached, then returns false.
 * Login dates are also gathered in the AllDay string so that ResetAll can reset each recorded day.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

using Tools2333;

namespace Tools2333
{
    /// <summary>
    /// 计时器，
    /// </summary>
    public static class Timer
    {
        /// <summary>
        /// Each read of this getter has side effects: it records today in AllDay if absent and
        /// spends one use. With MaxCount 5, reads one to five on a given day return true and the
        /// sixth returns false.
        /// </summary>
        public  static bool LoginEvryDayCounter
        {
            get
            {
                Debug.LogError(PlayerPrefs.GetInt(DateTime.Now.ToLongDateString()));


                if(!PlayerPrefs.GetString("AllDay").Contains(DateTime.Now.ToLongDateString()))
                {
                    string _temp = PlayerPrefs.GetString("AllDay");
                    PlayerPrefs.SetString("AllDay", _temp + '/' + DateTime.Now.ToLongDateString());

                }
                if (PlayerPrefs.GetInt(DateTime.Now.ToLongDateString()) < MaxCount)
                {
                    int _temp=PlayerPrefs.GetInt(DateTime.Now.ToLongDateString());
                    PlayerPrefs.SetInt(DateTime.Now.ToLongDateString(), _temp+1 );
                    Debug.LogError("真");
                    return true;
                }
                else
                {
                    Debug.LogError("假");
                    return false;
                }
            }
            
        }


        /// <summary>
        /// Same limit under a separate key with ReLife appended, so revive uses are counted apart
        /// from logins. These dates are not added to AllDay, so ResetAll does not reset them.
        /// </summary>
        public static bool EvryDayReLifeCounter
        {
            get
            {
                Debug.LogError(PlayerPrefs.GetInt(DateTime.Now.ToLongDateString()+"ReLife"));
                if (PlayerPrefs.GetInt(DateTime.Now.ToLongDateString() + "ReLife") < MaxCount)
                {
                    int _temp = PlayerPrefs.GetInt(DateTime.Now.ToLongDateString() + "ReLife");
                    PlayerPrefs.SetInt(DateTime.Now.ToLongDateString() + "ReLife", _temp + 1);
                    Debug.LogError("真");
                    return true;
                }
                else
                {
                    Debug.LogError("假");
                    return false;
                }
            }
            
        }

        /// <summary>
        /// Shared by both counters; a change applies from the next read.
        /// </summary>
        public static int MaxCount = 5;
        /// <summary>
        /// Sets today's login count, by default to 0, which restores all of today's uses.
        /// </summary>
        public static void ResetToday(int count=0)
        {
            PlayerPrefs.SetInt(DateTime.Now.ToLongDateString(),count);
        }
        /// <summary>
        /// Writes count to every date string recorded in AllDay.
        /// </summary>
        public static void ResetAll(int count=0)
        {
            string[] _temp=PlayerPrefs.GetString("AllDay").Split('/');
            for (int i = 0;i< _temp.Length; i++)
            {
                PlayerPrefs.SetInt(_temp[i], count);
            }
        }

        /// <summary>
        /// Reads or writes today's login count directly, with no limit check.
        /// </summary>
        public static int TodayCount
        {
            get{return PlayerPrefs.GetInt(DateTime.Now.ToLongDateString());}
            set { PlayerPrefs.SetInt(DateTime.Now.ToLongDateString(), value); }
        }
    }
}


public  class CustomTool:MonoBehaviour
{
    public CustomTool()
    {
    }

    /// <summary>
    /// Creates a sphere and sets its visibility from ten reads of the login counter; on a fresh day
    /// the first five reads show it and the rest hide it. Each log line shows the state before that
    /// read. Both resets then clear the login counts.
    /// </summary>
    private void Awake()
    {
        GameObject _temp = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        Timer.MaxCount = 5;
        for (int i = 0; i < 10; i++)
        {
            Debug.Log(string.Format("第<color=yellow> {0} </color>次操作，UI：<color=red> {1} </color>",i , _temp.activeSelf ? "显示" : "隐藏"));
            _temp.SetActive(Timer.LoginEvryDayCounter);
        }
        Timer.ResetToday();
        Timer.ResetAll();
    }
}

/*
 * Counts calls per calendar day in PlayerPrefs and returns today's count.
 */
using UnityEngine;
using System;
public static class HeiBaoCounter
{
    public static int AddCountByTody()
    {
        //检测当前是否有记录
        int _temp= PlayerPrefs.GetInt(DateTime.Today.ToString());
        //如果没有 
        if (_temp == 0)
        {
            //记录一次
            PlayerPrefs.SetInt(DateTime.Today.ToString(),1);
            // The first call of a new day marks the day under today's date key and restarts HeiBao
            // at 0. The first call therefore returns 1 and the next returns 2.
            PlayerPrefs.SetInt("HeiBao",0);
        }
        //更新计数
        PlayerPrefs.SetInt("HeiBao", PlayerPrefs.GetInt("HeiBao")+1);
        _temp = PlayerPrefs.GetInt("HeiBao");
        Debug.LogWarning(_temp);
        return _temp;
    }
}

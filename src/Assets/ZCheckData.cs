/*
 * Compares today's local date with endTime, read as year, month and day, and loads sceneName once
 * that day is reached or passed. The first branch catches a later year, the second a later month
 * in the same year, and the third the same month with the day at or past endTime[2]. endTime must
 * therefore have at least three entries.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
public class ZCheckData : MonoBehaviour
{
    public int[] endTime;
    public string sceneName;
    void Start()
    {
        DateTime dt = DateTime.Now;
        int year = dt.Year;
        int month = dt.Month;
        int day = dt.Day;
        if (year > endTime[0])
        {
            ToNull();
        }
        else if (year == endTime[0] && month > endTime[1])
        {
            ToNull();
        }
        else if (year == endTime[0] && endTime[1] == month && day >= endTime[2])
        {
            ToNull();
        }
    }
    void ToNull()
    {
        SceneManager.LoadScene(sceneName);
    }
    void Update()
    {

    }
}

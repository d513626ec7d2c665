/*
 * Counts calls per day. The first call on a new date resets the saved HeiBao counter, and every
 * call increments and returns it, so today's first call returns 1.
 */
using System;
using UnityEngine;

//这个是一个测试播放数据
public static class HeiBaoDailyCount
{
    public  static int AddCountByToday()
    {
        int i = PlayerPrefs.GetInt(DateTime.Today.ToString());
        if (i == 0)
        {
            PlayerPrefs.SetInt(DateTime.Today.ToString(),1);
            PlayerPrefs.SetInt("HeiBao",0);
        }

        PlayerPrefs.SetInt("HeiBao", PlayerPrefs.GetInt("HeiBao") + 1);
        i = PlayerPrefs.GetInt("HeiBao");
        Debug.LogWarning(i);
        return i;
    }
}

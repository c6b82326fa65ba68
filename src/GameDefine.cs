/*
 * Shared game constants, plus static helpers for showing an ad, rolling a replay gold reward and
 * making weighted random picks.
 */
using System;
using System.Collections.Generic;

public class GameDefine
{

    public const int bossCount = 6;
    public const int rePlay_gold = 10;
    public const int rePlay_count = 5;

    public const float buff_alarm = 5.0f;

    public const long givegold_unityad = 30;
    public const long givegold_review = 30;
    public const long givegold_facebook = 30;

    public const float object_size = 0.75f;
    public const float buff_add_size = 3.0f;

    public const float max_boss_spawn_life_time = 25.0f;
    public const int max_boss_spawn_count = 15;
    public const float boss_spawn_time_min = 10.0f;
    public const float boss_spawn_time_max = 15.0f;


    public static long giveGold = 5;
    public static void ShowAd()
    {
        // If the first video ad manager reports that it showed nothing, UnityAdMgr's Show is used
        // instead.
        if (!AdColonySupportMgr.Instance.ShowVideo())
        {
            XcSingleton<UnityAdMgr>.Instance.Show();
        }

    }
    public static void ResetGiveGold()
    {
        // Unity's integer Random.Range excludes its maximum, so this gives 5 to 9.
        giveGold = UnityEngine.Random.Range(5, GameDefine.rePlay_gold);
    }
    public static int GetRandomRate(List<int> _list)
    {
        int maxValue = 0;
        for (int i = 0; i < _list.Count; i++)
        {
            maxValue += _list[i];
        }

        int addValue = 0;
        // Rolls in [0, total) and returns the first index whose running sum passes the roll. With
        // weights {10, 30, 60}, a roll of 25 passes at sum 40, giving index 1. An empty or
        // all-zero list rolls Range(0, 0) and returns 0.
        int randomValue = UnityEngine.Random.Range(0, maxValue);
        for (int j = 0; j < _list.Count; j++)
        {
            addValue += _list[j];
            if (randomValue < addValue)
            {
                return j;
            }
        }

        return 0;
    }
}

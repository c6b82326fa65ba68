using UnityEngine;

public static class MathUtil
{
    public static float GetDistance(Vector3 _a, Vector3 _b)
    {
        return Vector3.Distance(_a, _b);
    }

    /// <summary>
    /// A point exactly at the distance counts as in.
    /// </summary>
    public static bool IsInDistance(Vector3 _a, Vector3 _b, float _distance)
    {
        return GetDistance(_a, _b) <= _distance;
    }

    /// <summary>
    /// Point at _t (0 to 1) on the curve from _start to _end pulled toward _control.
    /// </summary>
    public static Vector3 GetBezier3(Vector3 _start, Vector3 _control, Vector3 _end, float _t)
    {
        float u = 1.0f - _t;
        return _start * (u * u) + _control * (2.0f * u * _t) + _end * (_t * _t);
    }

    /// <summary>
    /// Whole hours in a count of seconds.
    /// </summary>
    public static int GetHour(int _second)
    {
        return _second / 3600;
    }

    /// <summary>
    /// Minutes past the whole hours, 0 to 59.
    /// </summary>
    public static int GetMinute(int _second)
    {
        return _second % 3600 / 60;
    }

    /// <summary>
    /// Seconds past the whole minutes, 0 to 59.
    /// </summary>
    public static int GetSecond(int _second)
    {
        return _second % 60;
    }

    /// <summary>
    /// Digits grouped by thousands: 1234567 gives "1,234,567".
    /// </summary>
    public static string GetlongGoldString(long _gold)
    {
        return _gold.ToString("#,##0");
    }
}

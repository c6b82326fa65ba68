/*
 * Parses string cell values from a name-keyed row dictionary into enum, int, long, float, bool or
 * string values. The Convert overloads write into a ref target and leave it alone when the column
 * is absent, while Get returns the value instead. A null cell or an exception inside the try gives
 * default(T).
 */
using System.Collections.Generic;
using System;

public class Converter {
    /// <summary>
    /// A missing key or a type outside the handled list assigns nothing, so a value the caller
    /// stored in _target beforehand survives.
    /// </summary>
    public static void Convert<T>(ref T _target, Dictionary<string, string> _data, string _name)
    {
        // 테이블에 컬럼이 추가될 경우 예외적으로 처리해 주어야 한다.
        if (_data.ContainsKey(_name) == false)
            return;

        string value = _data[_name];

        if (value == null)
        {
            _target = default(T);
            return;
        }

        try
        {
            if (typeof(T).IsEnum)
            {
                // Names match case-insensitively, so "fire" parses to a member named Fire;
                // Enum.Parse also accepts a numeric string such as "2".
                _target = (T)Enum.Parse(typeof(T), value, true);
            }
            else if (typeof(int) == typeof(T))
            {
                // Boxing to object and then unboxing to T lets this compile; T is int at runtime
                // here, so "42" becomes 42.
                _target = (T)((object)int.Parse(value));
            }
            else if (typeof(long) == typeof(T))
            {
                _target = (T)((object)long.Parse(value));
            }
            else if (typeof(float) == typeof(T))
            {
                _target = (T)((object)float.Parse(value));
            }
            else if (typeof(bool) == typeof(T))
            {
                _target = (T)((object)bool.Parse(value));
            }
            else if (typeof(string) == typeof(T))
            {
                _target = (T)((object)value);
            }
        }
        catch
        {
            // Malformed text such as "abc" for an int ends up here and resets the target to its
            // default, such as 0 or false.
            _target = default(T);
        }
    }

    public static void Convert<T>(ref T _target, Dictionary<string, object> _data, string _name)
    {
        // 테이블에 컬럼이 추가될 경우 예외적으로 처리해 주어야 한다.
        if (_data.ContainsKey(_name) == false)
            return;

        // This cast runs before the try block, so stored values must be strings or null.
        string value = (string)_data[_name];

        if (value == null)
        {
            _target = default(T);
            return;
        }

        try
        {
            if (typeof(T).IsEnum)
            {
                _target = (T)Enum.Parse(typeof(T), value, true);
            }
            else if (typeof(int) == typeof(T))
            {
                _target = (T)((object)int.Parse(value));
            }
            else if (typeof(float) == typeof(T))
            {
                _target = (T)((object)float.Parse(value));
            }
            else if (typeof(bool) == typeof(T))
            {
                _target = (T)((object)bool.Parse(value));
            }
            else if (typeof(string) == typeof(T))
            {
                _target = (T)((object)value);
            }
            else if (typeof(long) == typeof(T))
            {
                _target = (T)((object)long.Parse(value));
            }
        }
        catch
        {
            _target = default(T);
        }
    }
    
    /// <summary>
    /// A missing key, a null value, a parse failure and an unsupported T all return default(T), so
    /// a result of 0 cannot be told apart from a stored "0".
    /// </summary>
    public static T Get<T>(Dictionary<string, object> _data, string _name)
    {
        // 테이블에 컬럼이 추가될 경우 예외적으로 처리해 주어야 한다.
        if (_data.ContainsKey(_name) == false)
        {
            return default(T);
        }

        string value = (string)_data[_name];

        if (value == null)
        {
            return default(T);
        }

        try
        {
            if (typeof(T).IsEnum)
            {
                return (T)Enum.Parse(typeof(T), value, true);
            }

            if (typeof(int) == typeof(T))
            {
                return (T)((object)int.Parse(value));
            }

            if (typeof(long) == typeof(T))
            {
                return (T)((object)long.Parse(value));
            }

            if (typeof(float) == typeof(T))
            {
                return (T)((object)float.Parse(value));
            }

            if (typeof(bool) == typeof(T))
            {
                return (T)((object)bool.Parse(value));
            }

            if (typeof(string) == typeof(T))
            {
                return (T)((object)value);
            }
        }
        catch
        {
        }

        return default(T);
    }
}

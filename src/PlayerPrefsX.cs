/*
 * Stores arrays and Vector3 values in PlayerPrefs as single strings. Numbers and bools are joined
 * with '|', and strings with a chosen separator that defaults to '\n'. Getters split the stored
 * text and convert each piece back. Setters refuse empty arrays and return false on failure.
 * Getters return an empty array, or one filled with a default value, when the key is missing.
 */
using System;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetVector3(string key, Vector3 vector)
	{
		// The vector is stored as a three-element float array, e.g. (1, 2, 3) becomes "1|2|3".
		return SetFloatArray(key, new[] { vector.x, vector.y, vector.z});
	}
	public static Vector3 GetVector3(string key)
	{
		var array = GetFloatArray(key);
		// A missing key gives an empty array, so fewer than three stored values yield Vector3.zero
		// instead of an index error.
		if(array.Length<3)

		return Vector3.zero;
		return new Vector3(array[0], array[1], array[2]);
	}

	public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        if (boolArray.Length == 0)
            return false;

        var builder = new StringBuilder();
        // Every element but the last gets a trailing '|', so {true, false} is stored as
        // "True|False".
        for (int i = 0; i < boolArray.Length - 1; i++)
            builder.Append(boolArray[i]).Append("|");
        builder.Append(boolArray[boolArray.Length - 1]);

        try { PlayerPrefs.SetString(key, builder.ToString()); }
        catch (Exception e) { Debug.Log(e); return false; }

        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            var tempStringArray = PlayerPrefs.GetString(key).Split('|');
            var tempBoolArray = new bool[tempStringArray.Length];
            for (int i = 0; i < tempStringArray.Length; i++)
                tempBoolArray[i] = Convert.ToBoolean(tempStringArray[i]);

            return tempBoolArray;
        }
        else
            return new bool[0];
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // When the key exists, the stored length wins and defaultValue and defaultSize are
            // ignored.
            return GetBoolArray(key);
        }
        else
        {
            var tempBoolArray = new bool[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                tempBoolArray[i] = defaultValue;
            return tempBoolArray;
        }
    }

    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
            return false;

        var builder = new StringBuilder();
        for (int i = 0; i < intArray.Length - 1; i++)
            builder.Append(intArray[i]).Append("|");
        builder.Append(intArray[intArray.Length - 1]);

        try { PlayerPrefs.SetString(key, builder.ToString()); }
        catch (Exception e) { Debug.Log(e); return false; }

        return true;
    }

    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            var tempStringArray = PlayerPrefs.GetString(key).Split('|');
            var tempIntArray = new int[tempStringArray.Length];
            for (int i = 0; i < tempStringArray.Length; i++)
                tempIntArray[i] = Convert.ToInt32(tempStringArray[i]);

            return tempIntArray;
        }
        else
            return new int[0];
    }
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetIntArray(key);
        }
        else
        {
            var tempIntArray = new int[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                tempIntArray[i] = defaultValue;
            return tempIntArray;
        }
    }

    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
            return false;

        var builder = new StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; i++)
            builder.Append(floatArray[i]).Append("|");
        builder.Append(floatArray[floatArray.Length - 1]);

        try { PlayerPrefs.SetString(key, builder.ToString()); }
        catch (Exception e) { Debug.Log(e); return false; }

        return true;
    }

    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            var tempStringArray = PlayerPrefs.GetString(key).Split('|');
            var tempFloatArray = new float[tempStringArray.Length];
            for (int i = 0; i < tempStringArray.Length; i++)
                tempFloatArray[i] = Convert.ToSingle(tempStringArray[i]);

            return tempFloatArray;
        }
        else
            return new float[0];
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetFloatArray(key);
        }
        else
        {
            var tempFloatArray = new float[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                tempFloatArray[i] = defaultValue;
            return tempFloatArray;
        }
    }

    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
            return false;
        // An element that itself contains the separator comes back as several elements when read.
        try { PlayerPrefs.SetString(key, String.Join(separator.ToString(), stringArray)); }
        catch (Exception e) { Debug.Log(e); return false; }
        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        // Newline is the default separator, matching GetStringArray(key) and the default-value
        // overload below.
        if (!SetStringArray(key, '\n', stringArray)) return false;
        return true;
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split(separator);

        return new string[0];
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split('\n');

        return new string[0];
    }

    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // As with the other typed getters, a stored key returns its own length regardless of
            // defaultSize.
            return PlayerPrefs.GetString(key).Split(separator);
        }
        else
        {
            var tempStringArray = new string[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                tempStringArray[i] = defaultValue;
            return tempStringArray;
        }
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}

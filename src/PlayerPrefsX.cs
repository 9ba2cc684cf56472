/*
 * Stores arrays and vectors in PlayerPrefs by joining their elements into one string under the key
 * and splitting it again on read. Int and float arrays use '|' as the separator, and string arrays
 * use a given character or newline. Setters return false for an empty array or when the write
 * throws, and true otherwise. Getters return an empty array for a missing key, or a filled default
 * array in the overloads that take one. A Vector3 is kept as a three-element float array.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using System.Text;

[Serializable]
public class PlayerPrefsX : MonoBehaviour
{
    public PlayerPrefsX()
    {
    }

    public static bool SetVector3(string key, Vector3 vector)
    {
        // Goes through SetFloatArray, so its '|' layout and return value apply.
        return SetFloatArray(key, new float[]
        {
            vector.x, 
            vector.y, 
            vector.z
        });
    }

    public static Vector3 GetVector3(string key)
    {
        float[] floatArray = GetFloatArray(key);
        // Fewer than three stored values, a missing key included, give Vector3.zero; any extra
        // values are ignored.
        return (floatArray.Length < 3) ? Vector3.zero : new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }

    public static bool SetIntArray(string key, int[] intArray)
    {
        bool result;
        // An empty array is rejected before anything is written, so an earlier value under the key
        // is kept.
        if (intArray.Length == 0)
        {
            result = false;
        }
        else
        {
            StringBuilder stringBuilder = new StringBuilder();
            int i;
            // Each element except the last is followed by '|', and the last is appended after the
            // loop: {3, 7, 9} becomes "3|7|9".
            for (i = 0; i < intArray.Length - 1; i = i + 1)
            {
                stringBuilder.Append(intArray[i]).Append("|");
            }

            stringBuilder.Append(intArray[i]);
            // An exception from the write is reported as false rather than passed on.
            try
            {
                PlayerPrefs.SetString(key, stringBuilder.ToString());
            }
            catch (System.Exception)
            {
                result = false;
                return result;
            }

            result = true;
        }

        return result;
    }

    public static int[] GetIntArray(string key)
    {
        int[] result;
        if (PlayerPrefs.HasKey(key))
        {
            // Splitting "3|7|9" gives three parts; an empty stored string gives one empty part.
            string[] parts = PlayerPrefs.GetString(key).Split(new char[]
            {
                '|'
            });
            int[] values = new int[parts.Length];
            for (int i = 0; i < parts.Length; i = i + 1)
            {
                values[i] = UnityBuiltins.parseInt(parts[i]);
            }

            result = values;
        }
        else
        {
            result = new int[0];
        }

        return result;
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        int[] result;
        if (PlayerPrefs.HasKey(key))
        {
            // When the key exists, the stored values are returned whatever their count; the
            // defaults apply only to a missing key.
            result = GetIntArray(key);
        }
        else
        {
            // For example, defaultValue 5 with defaultSize 3 gives {5, 5, 5}.
            result = new int[defaultSize];
            for (int i = 0; i < defaultSize; i = i + 1)
            {
                result[i] = defaultValue;
            }
        }

        return result;
    }

    public static bool SetFloatArray(string key, float[] floatArray)
    {
        bool result;
        if (floatArray.Length == 0)
        {
            result = false;
        }
        else
        {
            // Same '|' layout as SetIntArray, using each float's default text form.
            StringBuilder stringBuilder = new StringBuilder();
            int i;
            for (i = 0; i < floatArray.Length - 1; i = i + 1)
            {
                stringBuilder.Append(floatArray[i]).Append("|");
            }

            stringBuilder.Append(floatArray[i]);
            try
            {
                PlayerPrefs.SetString(key, stringBuilder.ToString());
            }
            catch (System.Exception)
            {
                result = false;
                return result;
            }

            result = true;
        }

        return result;
    }

    public static float[] GetFloatArray(string key)
    {
        float[] result;
        if (PlayerPrefs.HasKey(key))
        {
            string[] parts = PlayerPrefs.GetString(key).Split(new char[]
            {
                '|'
            });
            float[] values = new float[parts.Length];
            for (int i = 0; i < parts.Length; i = i + 1)
            {
                // Each part is parsed back with parseFloat, so the count equals the number of
                // stored separators plus one.
                values[i] = UnityBuiltins.parseFloat(parts[i]);
            }

            result = values;
        }
        else
        {
            result = new float[0];
        }

        return result;
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        float[] result;
        if (PlayerPrefs.HasKey(key))
        {
            result = GetFloatArray(key);
        }
        else
        {
            result = new float[defaultSize];
            for (int i = 0; i < defaultSize; i = i + 1)
            {
                result[i] = defaultValue;
            }
        }

        return result;
    }

    public static bool SetStringArray(string key, string[] stringArray, char separator)
    {
        bool result;
        if (stringArray.Length == 0)
        {
            result = false;
        }
        else
        {
            try
            {
                // Join puts the separator only between elements, so {"a", "b"} with ',' is stored
                // as "a,b"; reading splits on every separator, including any inside an element.
                PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
            }
            catch (System.Exception)
            {
                result = false;
                return result;
            }

            result = true;
        }

        return result;
    }

    public static bool SetStringArray(string key, string[] stringArray)
    {
        // Newline is the default separator, matching the GetStringArray overloads that take none.
        return SetStringArray(key, stringArray, '\n');
    }

    public static string[] GetStringArray(string key, char separator)
    {
        string[] result;
        if (!PlayerPrefs.HasKey(key))
        {
            result = new string[0];
        }
        else
        {
            result = PlayerPrefs.GetString(key).Split(new char[]
            {
                separator
            });
        }

        return result;
    }

    public static string[] GetStringArray(string key)
    {
        string[] result;
        if (!PlayerPrefs.HasKey(key))
        {
            result = new string[0];
        }
        else
        {
            result = PlayerPrefs.GetString(key).Split(new char[]
            {
                '\n'
            });
        }

        return result;
    }

    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        string[] result;
        if (PlayerPrefs.HasKey(key))
        {
            // A present key is split as stored, even if its count differs from defaultSize.
            result = PlayerPrefs.GetString(key).Split(new char[]
            {
                separator
            });
        }
        else
        {
            result = new string[defaultSize];
            for (int i = 0; i < defaultSize; i = i + 1)
            {
                result[i] = defaultValue;
            }
        }

        return result;
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        // Uses newline as the separator, like the setter without one.
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}

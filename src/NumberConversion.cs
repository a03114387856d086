/*
 * Formats integers with commas between groups of three digits and parses such strings back; the
 * component registers itself as a singleton in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class NumberConversion : MonoBehaviour
{
    private static NumberConversion _instance;
    public static NumberConversion _Instance
    {
        get { return _instance; }
    }
    private void Awake()
    {
        if (_instance != null)
        {
            return;
        }
        _instance = this;
    }

    public string ConversionNumber(int number)
    {
        string str = number.ToString();
        List<char> list = new List<char>();
        int digitCount = 0;
        // Collects digits from the right, adding a comma after every third one that is not the
        // first character, then reads the list backwards: 1234567 gives "1,234,567".
        for (int i = str.Length - 1; i >=0 ; i--)
        {
            list.Add(str[i]);
            digitCount += 1;
            if (digitCount == 3 && i!=0)
            {
                digitCount = 0;
                list.Add(',');
            }
        }
        string result = "";
        for (int i = list.Count-1; i >=0; i--)
        {
            result += list[i].ToString();
        }
        return result;
    }
    public int GetNumber(string str)
    {
        return int.Parse(str.Replace(",", ""));
    }
}

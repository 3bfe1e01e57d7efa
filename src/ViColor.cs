/*
 * Holds a colour both as three bytes and as a six-digit hexadecimal string; each constructor fills
 * in one form from the other. CovertToRGB turns it into a Unity Color with components from 0 to 1.
 */
using System;
using UnityEngine;

public class ViColor
{
    private byte _r;
    private byte _g;
    private byte _b;
    private string _x = "000000";

    //创建一个颜色（字符）
    public ViColor(string x)
    {
        // x needs at least six characters, or Substring throws. For example, "1A2B3C" gives 26, 43
        // and 60.
        _x = x;
        _XToRGB();
    }

    //或者创建一个颜色（字符）
    public ViColor(byte r, byte g, byte b)
    {
        _r = r;
        _g = g;
        _b = b;
        RGBToX();
    }
    private static readonly string _PATTERN = "0123456789ABCDEF";

    public Color CovertToRGB()
    {
        return new Color(_r / 255f, _g / 255f, _b / 255f);
    }

    public byte r { get { return _r; } }

    public byte g { get { return _g; } }

    public byte b { get { return _b; } }

    public string x { get { return _x; } }

    private void RGBToX()
    {
        _x = _getRGBStr(_r) + _getRGBStr(_g) + _getRGBStr(_b);
    }

    private void _XToRGB()
    {
        string first = _x.Substring(0, 2);
        string second = _x.Substring(2, 2);
        string thire = _x.Substring(4, 2);
        _r = (byte)_getRGBValue(first);
        _g = (byte)_getRGBValue(second);
        _b = (byte)_getRGBValue(thire);
    }

    /// <summary>
    /// Splits a byte into two hex digits: 200 gives 12 and 8, written "C8".
    /// </summary>
    private string _getRGBStr(int data)
    {
        if (data < 0 || data >= 256)
            return "00";
        int lowDigit = data % 16;
        int highDigit = data / 16;
        return _getValueOfIndex(highDigit).ToString() + _getValueOfIndex(lowDigit).ToString();
    }

    private char _getValueOfIndex(int index)
    {
        if (index < 0 || index >= _PATTERN.Length)
            return '0';
        return _PATTERN[index];
    }

    private int _getRGBValue(string rgbData)
    {
        // A single character is read as one digit, more than two characters as 255, and null or
        // empty as 0.
        if (string.IsNullOrEmpty(rgbData))
            return 0;
        if (rgbData.Length > 2)
            return 255;
        char first = '0';
        char second = '0';
        if (rgbData.Length == 1)
        {
            second = rgbData[0];
            return _getCode(second);
        }
        first = rgbData[0];
        second = rgbData[1];
        return _getCode(first) * 16 + _getCode(second);
    }

    private int _getCode(char a)
    {
        // Lowercase digits are accepted, and any non-hex character counts as 0.
        int value = _PATTERN.IndexOf(char.ToUpperInvariant(a));
        if (value >= 0)
            return value;
        return 0;
    }
}

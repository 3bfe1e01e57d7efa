/*
 * Returns the given file name unchanged as the PNG file name.
 */
using UnityEngine;

public class SysInfosVars
{
    private static float _screenScale = 0;

    public static string GetPNGFileName(string fileName)
    {
        string name = fileName;
        return name;
    }
}

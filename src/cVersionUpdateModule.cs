/*
 * Lazily created singleton exposing VersionUpdate; Instance builds it on first access and returns
 * that same object afterward.
 */
using UnityEngine;

public class cVersionUpdateModule
{
    private static cVersionUpdateModule _mInstance = null;
    public static cVersionUpdateModule Instance
    {
        get 
        { 
            if (_mInstance == null) 
            {
                _mInstance = new cVersionUpdateModule();
            }
            return _mInstance; 
        }
    }


    public void VersionUpdate() { }
}

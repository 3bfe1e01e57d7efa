/*
 * Abstract MonoBehaviour base shared by the config data serialization components.
 */
using UnityEngine;

public abstract class ConfigDataInterface : MonoBehaviour
{
    protected ConfigDataInterface() { } 
}

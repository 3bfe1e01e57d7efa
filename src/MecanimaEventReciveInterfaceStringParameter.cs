/*
 * Holds a public Owner controller reference and defines no methods.
 */
using UnityEngine;

public class MecanimaEventReciveInterfaceStringParameter : MonoBehaviour {
    public iCharacterControllerBaseInterface Owner;
}

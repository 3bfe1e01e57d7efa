/*
 * Declares a record type with no fields beyond ViSealedData's.
 */
using UnityEngine;

public class PlayerSecondFemaleNameStruct : ViSealedData
{
}

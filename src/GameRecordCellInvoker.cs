/*
 * Declares an empty class with no members or behavior.
 */
using UnityEngine;

public class GameRecordCellInvoker
{
}

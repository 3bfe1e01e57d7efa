/*
 * Activity page that adds nothing to what ActivityScriptManager already provides.
 */
using UnityEngine;

public class ActivityFirstRechargeReset : ActivityScriptManager
{
}

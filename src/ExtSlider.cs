/*
 * Closes BaseExtSlider over object, giving a non-generic slider component.
 */
using UnityEngine;


public class ExtSlider :  BaseExtSlider<object>
{
	
}

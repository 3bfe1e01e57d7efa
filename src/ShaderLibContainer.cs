/*
 * MonoBehaviour that only holds an inspector-assigned array of shaders.
 */
using UnityEngine;


// ----[General utility]-----------------------------------------------
public class ShaderLibContainer : MonoBehaviour
{
	public Shader[] list;
}

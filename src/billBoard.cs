/*
 * Each LateUpdate, turns this object toward the main camera, then adds 90 degrees about X to the
 * resulting angles.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour
{
	void LateUpdate ()
	{
        if (cMainCameraManager.MainCamera != null) {
            transform.LookAt(cMainCameraManager.MainCamera.transform);
            Vector3 temp = transform.eulerAngles;
            transform.rotation = Quaternion.Euler(temp.x + 90, temp.y,temp.z);	
        }
	}
}

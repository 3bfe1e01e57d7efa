/*
 * Every frame after Update, snaps this object's height to the ground height NavigationCommon
 * reports for its x/z position, keeping x and z unchanged.
 */
using UnityEngine;

public class AutoCheckGroundHeight : MonoBehaviour {

    void LateUpdate() {
        Vector2 _position2D = new Vector2();
        _position2D.x = transform.position.x;
        _position2D.y = transform.position.z;
        Vector3 _position3D = new Vector3();
        _position3D.x = transform.position.x;
        _position3D.y = NavigationCommon.GetGroundHeight(_position2D);
        _position3D.z = transform.position.z;
        transform.position = _position3D;
    }
}

/*
 * Reapplies the configured Layer to its GameObject whenever they differ, every frame.
 */
using UnityEngine;

public class ForceUILayer : MonoBehaviour {
    public int Layer ;

    void LateUpdate() {
        if( gameObject.layer != Layer ) {
            gameObject.layer = Layer ;
        }
    }
}

/*
 * Keeps this light at a fixed height 30 units ahead of the player along z, centred at x 0.
 */
using UnityEngine;

public class FocusLight : MonoBehaviour {

    Vector3 offset;
	void Awake () {

	}

    void Start() {

        offset = new Vector3(0, 12, 30);
    }

    void FixedUpdate() {
        transform.position = new Vector3(0, offset.y, Global.player.transform.position.z + offset.z);
    }

}

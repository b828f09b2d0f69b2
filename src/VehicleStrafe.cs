/*
 * Slides a vehicle sideways toward targetX once it comes within range ahead of the player, then
 * removes this component.
 */
using UnityEngine;

public class VehicleStrafe : MonoBehaviour {
	public float targetX;
	public float strafeSpeed = 8f;
	public float strafeDistance = 40f;
	
	void FixedUpdate () {

		//do not start strafing if too far away from player
		if(transform.position.z - Global.player.transform.position.z > strafeDistance) {
			return;
		}

		bool changeComplete = false;
		float max = strafeSpeed * Time.deltaTime;
		float deltaStrafe = max * Mathf.Sign(targetX - transform.position.x);

		// Snaps to the target when it is within one step: at speed 8 and a 0.02-second step the
		// limit is 0.16, so a remaining 0.1 is covered exactly.
		if(Mathf.Abs(targetX - transform.position.x) <= max) {
			deltaStrafe = targetX - transform.position.x;
			changeComplete = true;
		}

		transform.position += Vector3.right * deltaStrafe;

		if(changeComplete) {
			// Removes only this component, not the vehicle.
			Destroy(this);
		}


	}
}

/*
 * Decides from the current score whether a newly spawned vehicle gets a VehicleStrafe that moves
 * it into another lane, and sets its strafe speed and distance from the score.
 */
using UnityEngine;

public class StrafeAdder
{
    public StrafeAdder() 
    {

    }

    public virtual void addStrafe(GameObject go, int index)
    {
        // The chance is (score - 250) × 0.07, truncated to a percentage; at a score of 250 or less
        // it is zero or negative, so no vehicle strafes, and at 1000 it is 52.
        if (Random.Range(0, 100) >= getStrafeChance())
            return;
        int x;
        // Redraws until the target lane differs from the vehicle's current lane, which is the
        // pattern index.
        do {
            x = Random.Range(0, 3);
        }
        while (x == index);
        VehicleStrafe vs = go.AddComponent<VehicleStrafe>();
        vs.targetX = SpawnerVehicles.spawnX[x];
        vs.strafeSpeed = getStrafeSpeed();
        vs.strafeDistance = getStrafeDistance();
    }

    private int getStrafeChance() { 
        return (int)((Global.score - 250) * 0.07f);
    }

    private float getStrafeDistance() { 
        // Distance stays at 90 up to a score of 400 and falls to its floor of 50 at about 1543;
        // speed stays at 7 up to 500 and reaches 12 at 1750.
        return 90f - Mathf.Clamp((Global.score - 400) * 0.035f, 0, 40f);
    }

    private float getStrafeSpeed() { 
        return 7f + Mathf.Clamp((Global.score - 500f) * 0.004f, 0, 5);
    }

    private void debugValues(int minScore, int maxScore) {
        for (int i = minScore; i <= maxScore; i++) {
            Global.score = i;
            Debug.Log(i +": "+ getStrafeDistance() +", "+ getStrafeSpeed());
        }
    }

}

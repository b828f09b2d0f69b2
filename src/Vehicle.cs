/*
 * Handles the player vehicle. It spins the wheels, copies its purchase record's coin bonus into
 * Global, hides its lights outside night mode and handles contacts. A fuel or coin trigger adds
 * its amount and is destroyed. A hit on a tagged vehicle during a run is either a mild scrape,
 * which queues a health loss for the next physics step, or a head-on crash, which stops the car,
 * drains all health and turns it into a CrashedFront wreck. A front hit that only overlaps at an
 * edge is resolved by nudging the car sideways instead.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{
    public GameObject[] wheels;
    private float wheelRotation;
    private float reduceHealth;
    
    [SerializeField]
    private PurInfo purInfo;
    private Rigidbody rb;    
    void Start()
    {        
        Global.bonusCoinPercent = purInfo.coinBonus;
        // 2160 degrees per second is six wheel turns per second.
        wheelRotation = 2160f;
        rb = GetComponent<Rigidbody>();       
        if (Global.lightingMode != Constants.LIGHTING_NIGHT) {
            Light[] lights = GetComponentsInChildren<Light>();
            foreach (Light l in lights)
                l.gameObject.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        foreach (GameObject wheel in wheels) {
            wheel.transform.Rotate(Vector3.right * wheelRotation * Time.deltaTime);
        }
        // The queued loss is scaled by deltaTime and cleared; several scrapes before one step
        // overwrite rather than add, so they count once.
        if (reduceHealth > 0) {
            Global.reduceHealth(reduceHealth * Time.deltaTime);
            reduceHealth = 0;
        }
    }

    void OnCollisionEnter(Collision col) {
        if (Global.gamestate != Constants.STATE_RUNNING)
            return;
        if (col.collider.CompareTag("vehicle"))
            collidedWithVehicle(col);
    }

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag("fuel")) {
            collisionWithFuel(col);
        }
        else if (col.CompareTag("coin")) {
            collisionWithCoin(col);
        }        
    }

    void collidingRoad(int side) {
    }

    void collidedWithVehicle(Collision col) {
        Bounds bCol = col.collider.bounds;
        Bounds bMe = GetComponent<Collider>().bounds;                
        // A contact normal within about 26 degrees of the Z axis (|dot| > 0.9) counts as a front
        // or rear hit.
        if (Mathf.Abs(Vector3.Dot(col.contacts[0].normal, Vector3.forward)) > 0.9f) {        
            float diff = 0.2f;
           
            // This branch applies when the cars overlap by less than 0.2 in x. E.g. with my min at
            // 1.0 and the other's max at 1.15, the car moves 0.17 right; if that would pass
            // ALLOWED_X_MAX, it falls through to a fatal crash.
            if (bMe.min.x + diff > bCol.max.x) {
                float moveDistance = bCol.max.x - bMe.min.x + 0.02f;                
                if (rb.position.x + moveDistance < Constants.ALLOWED_X_MAX) {                    
                    rb.MovePosition(new Vector3(rb.position.x + moveDistance, rb.position.y, rb.position.z));
                    mildCollision(Constants.SIDE_LEFT);
                    return;
                }
                
            }
            else if (bMe.max.x - diff < bCol.min.x) {
                float moveDistance = bCol.min.x - bMe.max.x - 0.02f;                
                if (rb.position.x + moveDistance > Constants.ALLOWED_X_MIN) {                    
                    rb.MovePosition(new Vector3(rb.position.x + moveDistance, rb.position.y, rb.position.z));
                    mildCollision(Constants.SIDE_RIGHT);
                    return;
                }
            }
            
            fatalCollision(col);
        }
        else {
            // For a glancing hit, the side comes from comparing the two centres, and equal centres
            // give SIDE_BOTH.
            mildCollision((bCol.center.x - bMe.center.x > 0.0f) ? Constants.SIDE_RIGHT : (bCol.center.x - bMe.center.x < 0.0f) ? Constants.SIDE_LEFT : Constants.SIDE_BOTH);
        }

    }

    void fatalCollision(Collision col) {
        // Ignoring this collider pair stops the wreck from registering further hits with the same
        // vehicle.
        Physics.IgnoreCollision(GetComponent<Collider>(), col.collider);
        SoundManager.instance.playCarDash(1.0f);        
        Control.speed = 0;
        rb.velocity = Vector3.zero; 
        gameObject.AddComponent<CrashedFront>();
        // Reducing health by MAX_HEALTH empties it whatever the current value.
        Global.reduceHealth(Constants.MAX_HEALTH);
        Global.cameraShake(0.5f);
        CollisionIndicator.instance.setCollisionLevel(1f, 0);
        Functions.setSlowMotion(0.2f, 0.3f, 0.5f);
        
    }

    void mildCollision(int side) {
        reduceHealth = Constants.HEALTH_SIDE_COLLISION;
        CollisionIndicator.instance.setCollisionLevel(0.5f, side);
        SoundManager.instance.playCarDash(0.4f);
    }

    void collisionWithFuel(Collider col) {
        SoundManager.instance.playFuelPickup();
        FuelBarrel fb = col.GetComponent<FuelBarrel>();
        if (fb != null) {
            Global.incrementFuel(fb.fuel);
        }      
        // The pickup is destroyed even when it carries no FuelBarrel, in which case it grants
        // nothing.
        Destroy(col.gameObject);
    }

    void collisionWithCoin(Collider col) {
        SoundManager.instance.playCoinPickup();
        PickupCoin pc = col.GetComponent<PickupCoin>();
        if (pc != null) {
            Global.incrementCoins(pc.value);
        }      
        // As with fuel, the coin is removed whether or not it carried a PickupCoin value.
        Destroy(col.gameObject);
    }
}

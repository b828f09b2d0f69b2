/*
 * When enabled, switches the game into the game-over state. It banks the bonus coins into the
 * total, saves stats, shows an ad and opens the game-over UI two seconds later. It also ends the
 * run: it removes the player's Vehicle and Control, every vehicle spawner and the follow camera.
 * Every tagged vehicle gets a ForwardSpeed except those that a box cast finds around the player,
 * and fire and smoke are added if health ran out. The player's sideways velocity is zeroed and,
 * unless the crash was head-on, the rest eases towards zero each physics step.
 */
using UnityEngine;

public class StartGameOver : MonoBehaviour
{
    private bool frontCrash;
    
    private Rigidbody rb;

    void OnEnable()
    {
           
        // rb is fetched before act runs, because act and FixedUpdate both use it.
        rb = GetComponent<Rigidbody>();   
        Global.gamestate = Constants.STATE_GAMEOVER;
        Invoke("openGameOverUI", 2f);
        act();
        Global.totalCoins += Global.bonusCoins;
        Global.bonusCoins = 0;
        FileOps.saveStats();
        Ads.instance.showAd();
    }

    void act() {
        Ads.instance.loadRewardedVideo();
        GameObject rewardManager = GameObject.Find("RewardManager");
        if (rewardManager != null)
            Destroy(rewardManager);
        SoundManager.instance.stopEngineSounds();
        Vector3 playerPos = Global.player.transform.position;
        Vehicle vehicle = Global.player.GetComponent<Vehicle>();
        if (vehicle != null)
            Destroy(vehicle);
        Control control = Global.player.GetComponent<Control>();
        if (control != null)
            Destroy(control);
        GameObject[] vehs = GameObject.FindGameObjectsWithTag("vehicle");
        foreach (GameObject veh in vehs) {
            if (veh.GetComponent<ForwardSpeed>() == null)
                veh.AddComponent<ForwardSpeed>();
        }
        // The box is sized to the player's collider and sweeps 30 units backwards from 20 ahead of
        // the player, so vehicles from about z+20 down to z-10 lose the ForwardSpeed just ensured
        // for them.
        RaycastHit[] overlaps = Physics.BoxCastAll(new Vector3(playerPos.x, 0.5f, playerPos.z+20),Global.player.GetComponent<Collider>().bounds.extents,Vector3.back, Quaternion.identity, 30);
        foreach (var o in overlaps) {            
            Destroy(o.collider.GetComponent<ForwardSpeed>());
        }
        SpawnerRoads[] spRoads = (SpawnerRoads[]) FindObjectsOfType(typeof(SpawnerRoads));
        foreach (var r in spRoads) {
            
        }
        SpawnerVehicles[] spawnersVehicles = (SpawnerVehicles[]) FindObjectsOfType(typeof(SpawnerVehicles));
        foreach (SpawnerVehicles s in spawnersVehicles) {
            Destroy(s);
        }
        CameraFollow cFollow = Camera.main.GetComponent<CameraFollow>();
        if (cFollow != null)
            Destroy(cFollow);
        Camera.main.gameObject.AddComponent<CameraFollowGameOver>();
        Vector3 velo = rb.velocity;
        rb.velocity = new Vector3(0, velo.y, velo.z);

        // A CrashedFront component marks a head-on crash; that wreck keeps its own thrown motion
        // and is not slowed in FixedUpdate.
        if (Global.player.GetComponent<CrashedFront>() != null) {
            frontCrash = true;
        }
        if (Global.health <= 0) {
            // Fire and smoke are parented to the player, so they move with the wreck.
            Instantiate(Prefabs.instance.crashFire, Global.player.transform);
            Instantiate(Prefabs.instance.crashSmoke, Global.player.transform);
        }
        else {// OUT OF FUEL 

        }
    }

    void Update()
    {
        
    }

    void FixedUpdate()
    {
        if (!frontCrash)
            rb.velocity = Vector3.Lerp(rb.velocity, Vector3.zero,0.4f * Time.deltaTime);
    }

    void openGameOverUI() {
        UIGameplay.instance.activateGameOver();
    }
      
}

/*
 * Spawns traffic, coins and fuel ahead of the player on a timer. Every 0.3 seconds, after a
 * one-second wait, it may place a queued coin. Once the last spawned vehicle has fallen far enough
 * behind the spawn line, it places a batch of vehicles in one of six lane patterns and sometimes a
 * fuel can beyond them. Single-lane batches may be handed to StrafeAdder for a lane change. The
 * lane positions in the static spawnX are shared with StrafeAdder.
 */
using UnityEngine;

public class SpawnerVehicles : MonoBehaviour
{
    public GameObject[] vehicles;
    public GameObject fuelCanPrefab;
    public GameObject coinPrefab;
    /// <summary>
    /// The three lane centres are x = -4.5, 0 and 4.5; the array is static so StrafeAdder can pick
    /// a target lane.
    /// </summary>
    public static float[] spawnX;
    private float spawnZ = 5, minDistanceBetweenSpawns = 50, spawnDistanceFromPlayer = 150;  
    /// <summary>
    /// Each pattern marks which of the three lanes gets a vehicle. Patterns 0 to 2 fill one lane
    /// and 3 to 5 fill two, so every batch leaves at least one lane open.
    /// </summary>
    private bool[][] spawnPatterns;
    GameObject lastSpawnedVehicle;
    float spawnY = 0.0f;
    float vehicleSpawnOffset;
    int pattern;
    GameObject vehicle;
    private StrafeAdder strafeAdder;
    private float fuelSpawnCounter;
    private float coinRadius;
    private int coinsToSpawn;

    private void Awake()
    {
        spawnX = new float[]{-4.5f, 0, 4.5f};
        spawnPatterns = new bool[6][];
        spawnPatterns[0] = new bool[]{true, false, false};
        spawnPatterns[1] = new bool[]{false, true, false};
        spawnPatterns[2] = new bool[]{false, false, true};
        spawnPatterns[3] = new bool[]{true, true, false};
        spawnPatterns[4] = new bool[]{false, true, true};
        spawnPatterns[5] = new bool[]{true, false, true};
        strafeAdder = new StrafeAdder(); 
        // A coin is only placed where nothing overlaps a sphere of four times its half-height.
        coinRadius = coinPrefab.GetComponent<MeshRenderer>().bounds.extents.y*4;
    }

    void Start() {
        InvokeRepeating("updateSpawning", 1, 0.3f);
    }

    void updateSpawning() {
        
        if (coinsToSpawn > 0) {
            spawnCoinRandom();
        }
        fuelSpawnCounter++;

        if (!isSpawnRequired())
            return;
        spawnABatch();
        if (isFuelSpawnRequired()) {
            spawnFuel();       
        }
    }

    void spawnPatternNow(int index) {
        if (index < 0 || index > spawnPatterns.Length)
            return;
        bool[] pattern = spawnPatterns[index];
        for (int i = 0; i < pattern.Length; i++) {
            if (pattern[i]) {
                GameObject vehicle = spawnVehicle(i);
                // Only single-lane patterns are offered a strafe. Their index equals the occupied
                // lane, so StrafeAdder can use it to exclude the vehicle's own lane.
                if (index < 3)
                    strafeAdder.addStrafe(vehicle, index);
            }
        }
        // Random.Range with ints excludes the upper bound, so each batch queues either 0 or 1
        // coin.
        coinsToSpawn = Random.Range(0, 2);
    }

    GameObject spawnVehicle(int pos) {
        decideVehicle();
        Vector3 position = new Vector3(spawnX[pos], spawnY, spawnZ);
        GameObject instance = Instantiate(vehicle, position, Quaternion.AngleAxis(180, Vector3.up));
        instance.AddComponent<PropExpiry>();
        // ForwardSpeed is added only when the prefab lacks it, so a vehicle never ends up with
        // two.
        if (instance.GetComponent<ForwardSpeed>() == null) {
            instance.AddComponent<ForwardSpeed>();
        }
        lastSpawnedVehicle = instance;
        
        vehicleSpawnOffset = 0;
        return instance;
    }

    void spawnCoinRandom() {
        // A coin goes in a random lane at height 1, between 150 and 250 units ahead of the player.
        Vector3 position = new Vector3(spawnX[Random.Range(0,3)], 1, Global.player.transform.position.z+Random.Range(150f,250f));
        if (isAreaFreeForCoin(position))
            spawnCoinAtPosition(position);
    }

    bool isAreaFreeForCoin(Vector3 p) {
        // The mask 1 << 9 tests layer 9 only. On a hit, no coin is placed and coinsToSpawn stays
        // unchanged, so the next tick tries a new random position.
        Collider[] overlaps = Physics.OverlapSphere(p, coinRadius, 1 << 9);
        if (overlaps.Length > 0)
            return false;
        return true;
    }

    void spawnCoinAtPosition(Vector3 pos) {
        Instantiate(coinPrefab, pos, Quaternion.identity);
        coinsToSpawn--;
    }

    void spawnABatch() {
        updateSpawnZ();
        decidePattern();
        spawnPatternNow(pattern);        
    }

    void spawnFuel() {
        // Fuel is placed 40 to 50 units beyond the last vehicle of the batch just spawned, in a
        // random lane.
        float offset = lastSpawnedVehicle.transform.position.z + Random.Range(40f, 50f);
        Vector3 position = new Vector3(spawnX[Random.Range(0,3)], 2, offset);
        Instantiate(fuelCanPrefab, position, Quaternion.AngleAxis(-89.7f, Vector3.right));
    }

    void updateSpawnZ() {
        spawnZ = Global.player.transform.position.z + spawnDistanceFromPlayer;
    } 

    void decidePattern() {
        pattern = Random.Range(0, spawnPatterns.Length);
    }

    void decideVehicle() {
        vehicle = vehicles[Random.Range(0, vehicles.Length)];
    }   

    bool isSpawnRequired() {
        if (lastSpawnedVehicle != null) {
            // Spawns when the spawn line, 150 ahead of the player, is more than 50 past the last
            // vehicle; e.g. player z 100 gives a line at 250, and a last vehicle at 190 gives 60 >
            // 50, so a batch spawns.
            return Global.player.transform.position.z + spawnDistanceFromPlayer - lastSpawnedVehicle.transform.position.z > minDistanceBetweenSpawns;
        }
        return true;
    }

    bool isFuelSpawnRequired() {
        // The chance is a percentage: 4 above 70 fuel, 35 below 10, 15 from 10 to under 20, and 9
        // otherwise. The below-10 test must come before below-20. Random.Range(0, 100) yields 0 to
        // 99, so a chance of 9 hits on 9 of the 100 values.
        float chance = 9f;
        if (Global.fuel > 70)
            chance = 4f;
        else if (Global.fuel < 10)
            chance = 35f;
        else if (Global.fuel < 20)
            chance = 15f;
        return Random.Range(0, 100) < chance;
    }
    
}

/*
 * Keeps road pieces spawning ahead of the player. Five pieces are laid end to end in Start. After
 * that, each physics step adds one more whenever the next spawn point is closer to the player than
 * nine road lengths.
 */
using UnityEngine;

public class SpawnerRoads : MonoBehaviour {

	public static SpawnerRoads instance;

	public GameObject roadPrefab;


	private Vector3 nextRoadPosition;
	private Quaternion roadRotation;
	private float roadSpawnDistance;
	private float roadAngle;

	void Awake() {
		instance = this;
		// The first piece starts 7 units behind the origin.
		nextRoadPosition = new Vector3(0, 0, -7);
		roadRotation = roadPrefab.transform.rotation;
		// Example: with road pieces 10 units long, spawning begins once the next spawn point is
		// within 90 units of the player.
		roadSpawnDistance = roadPrefab.GetComponent<MeshRenderer>().bounds.size.z * 9;
	}

	// Use this for initialization
	void Start () {
		for(int i = 0; i < 5; i++) {
			spawnRoad();
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(nextRoadPosition.z - Global.player.transform.position.z < roadSpawnDistance) {
			spawnRoad();
		}
	}

	void spawnRoad() {
		GameObject road = Instantiate(roadPrefab, nextRoadPosition, roadRotation);
		// The next piece starts at this piece's far edge, so pieces join without gaps even if the
		// prefab length differs from the measured one.
		nextRoadPosition.z = road.GetComponent<MeshRenderer>().bounds.max.z;
	}
}

/*
 * Lines both sides of the road with two fixed pools of ten building instances. Each side keeps its
 * queue ordered by z, with the far edge of its last building stored in leftEdge or rightEdge.
 * Every physics step, the building at the head of a queue that has fallen behind the player is
 * moved past that far edge. Global.player must be set before the first FixedUpdate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnerBuildings : MonoBehaviour {

	public GameObject[] buildings;

	private Queue<GameObject> buildingsLeft;
	private Queue<GameObject> buildingsRight;

	private float leftEdge;
	private float rightEdge;

	private Bounds currentBuildingBounds;

	// Use this for initialization
	void Awake () {
	
		buildingsLeft = new Queue<GameObject>();
		buildingsRight = new Queue<GameObject>();

		int count = 0;
		// The post-increment runs the loop ten times, creating ten random buildings per side.
		while(count++ < 10) {
			placeBuildingLeft(getBuildingRandom());
			placeBuildingRight(getBuildingRandom());
		}


	}

	void placeBuildingLeft(GameObject building) {
		// Random.Range with floats includes both ends, so gaps run from 0.1 to 0.5 units.
		float gap = Random.Range(0.1f, 0.5f);

		updateCurrentBuildingBounds(building);
		Vector3 pos = Vector3.zero;
		// Pushes the building outward by half its width so its inner face sits 12.5 units from the
		// centre line.
		pos.x = -Constants.BUILDING_OFFSET - currentBuildingBounds.extents.x;
		pos.y = -3;
		// If the mesh is centred on its pivot, a building 8 deep with a 0.3 gap after an edge at 0
		// is placed at z 4.3, with its near face at 0.3.
		pos.z = leftEdge + gap + currentBuildingBounds.extents.z;

		building.transform.position = pos;

		// Bounds are read again after the move, because the earlier value still reflects the old
		// position.
		updateCurrentBuildingBounds(building);

		// The next building on this side starts from this far edge.
		leftEdge = currentBuildingBounds.max.z;

		buildingsLeft.Enqueue(building);
	}

	void placeBuildingRight(GameObject building) {
		float gap = Random.Range(0.1f, 0.5f);

		updateCurrentBuildingBounds(building);
		Vector3 pos = Vector3.zero;
		pos.x = Constants.BUILDING_OFFSET + currentBuildingBounds.extents.x;
		pos.y = -3;
		pos.z = rightEdge + gap + currentBuildingBounds.extents.z;

		building.transform.position = pos;


		updateCurrentBuildingBounds(building);

		rightEdge = currentBuildingBounds.max.z;


		buildingsRight.Enqueue(building);
	}

	void updateCurrentBuildingBounds(GameObject building) {
		currentBuildingBounds = building.GetComponent<MeshRenderer>().bounds;
	}
	
	void Start () {

	}

	void FixedUpdate () {
		checkLeftForExpiry();
		checkRightForExpiry();
	}

	GameObject getBuildingRandom() {
		// The integer Random.Range excludes its upper bound, so any prefab can be chosen,
		// including the last.
		return Instantiate(buildings[Random.Range(0, buildings.Length)]);

	}

	void checkLeftForExpiry() {
		if(isHeadPositionExpired(buildingsLeft)) {
			// Moves at most one building per side each step; the recycled object goes to the back
			// of the queue, keeping the order by z.
			placeBuildingLeft(buildingsLeft.Dequeue());
		}
	}

	void checkRightForExpiry() {
		if(isHeadPositionExpired(buildingsRight)) {
			placeBuildingRight(buildingsRight.Dequeue());
		}
	}

	bool isHeadPositionExpired(Queue<GameObject> queue) {
		// A building counts as passed once its pivot is more than 2 units behind the player.
		return queue.Peek().transform.position.z < (Global.player.transform.position.z - 2);
		
	}
}

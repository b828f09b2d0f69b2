using UnityEngine;

public class GameManager : MonoBehaviour {



	// Use this for initialization
	void Awake () {
	
		Global.reset();

	}

}

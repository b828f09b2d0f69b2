/*
 * Handles the lighting-mode choice: each public setter stores a mode code in Global.lightingMode
 * and then loads the game scene, which reads that choice.
 */
using UnityEngine;

public class LightingScreen : MonoBehaviour{ 

    public void setDay() {
        setMode(Constants.LIGHTING_DAY);
    }

    public void setMorning() {
        setMode(Constants.LIGHTING_MORNING);
    }

    public void setNight() {
        setMode(Constants.LIGHTING_NIGHT);
    }

    void setMode(byte mode) {
        Global.lightingMode = mode;
        SceneTransition.instance.gotoGame();
    }

    void readBackButton () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneTransition.instance.gotoPurchase();
        }
    }
	
}

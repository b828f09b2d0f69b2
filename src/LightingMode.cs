/*
 * Reads Global.lightingMode once at start and adjusts the scene lighting. Any value other than the
 * night and morning constants falls to the day branch. Night mode dims the ambient light, turns
 * off fog, tints the directional light dark blue and gives the main camera a near-black solid
 * background.
 */
using UnityEngine;

public class LightingMode : MonoBehaviour
{
    public Light directionalLight;
    void Start()
    {
        switch (Global.lightingMode) {
            case Constants.LIGHTING_NIGHT:
            startNightMode();
            break;

            case Constants.LIGHTING_MORNING:            
            startMorningMode();
            break;

            default:
            startDayMode();
            break;
        }
    }

    void startNightMode() {
        RenderSettings.ambientIntensity = 0.2f;
        RenderSettings.ambientSkyColor = new Color(0.15f, 0.15f, 0.15f, 1);
        RenderSettings.fog = false;
        directionalLight.color = new Color(0,0,0.1f,1);
        Camera.main.clearFlags = CameraClearFlags.SolidColor;
        Camera.main.backgroundColor = new Color(0, 0, 0.05f, 0);
    }

    void startMorningMode() {

    }

    void startDayMode() {

    }
}

/*
 * Lowers the scene's ambient light intensity to 0.1 when the object starts.
 */
using UnityEngine;

public class PurchaseScreenAmbiance : MonoBehaviour
{
    public PurchaseScreenAmbiance()
    {
        
    }
    void Start()
    {
        RenderSettings.ambientIntensity = 0.1f;
    }

    void Update()
    {
        
    }
}

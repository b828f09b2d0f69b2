/*
 * Swaps the displayed showroom car in two states: the old car moves out of view in a single
 * update, then the new car is placed on the stage and grown to full size.
 */
using UnityEngine;

public class PurSwitchCar
{
    private byte DISAPPEARING_OLD = 0;
    private byte APPEARING_NEW = 1;
    private GameObject oldCar;
    private GameObject newCar;
    private byte state;
    private float time;

    private float scale;

    public bool active;

    public void deactivate(GameObject oldCar, GameObject newCar)
    {
        this.oldCar = oldCar;
        this.newCar = newCar;
    }
    /// <summary>
    /// With no old car, as on the first switch, the disappearing state is skipped.
    /// </summary>
    public void activate(GameObject oldCar, GameObject newCar, float scale = 0)
    {
        active = true;
        time = 0;
        this.scale = scale;
        this.oldCar = oldCar;
        this.newCar = newCar;

        if (oldCar == null)
        {
            state = APPEARING_NEW;
        }
        else
        {
            state = DISAPPEARING_OLD;
        }
    }
    public void update()
    {
        if ( !active ) return;

        if ( state == DISAPPEARING_OLD )
        {
            oldCar.transform.position = new Vector3(0,1000,0);
            state = APPEARING_NEW;
        }
        else
        if ( state == APPEARING_NEW )
        {
            newCar.transform.position = new Vector3(0,-9,-4.5f);

            // Scale grows by elapsed time, so from the default of 0 the car reaches full size in
            // about a second. Then active turns false and PurManager accepts input again.
            scale += Time.deltaTime;
            if ( scale >= 1.0f )
            {
                scale = 1.0f;
                active = false;
            }

            newCar.transform.localScale = new Vector3(scale, scale, scale);
        }
    }
    public bool isActive()
    {
        return active;
    }
}

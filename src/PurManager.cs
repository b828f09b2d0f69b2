/*
 * Runs the showroom: it spawns one copy of every vehicle in purchaseInfo out of view, tracks which
 * one is shown, and passes input to two helpers, PurSwitchCar for the swap animation and PurBuyCar
 * for the timed purchase. Update ticks both helpers. switchCar and buy ignore input while either
 * helper is active, so only one sequence runs at a time. Ownership is stored as bits in
 * Global.vehiclePurchaseStatus and copied into each PurInfo on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurManager : MonoBehaviour
{
    [ SerializeField ]
    private ParticleSystem ps;

    public static PurManager instance;

    public int index;
    public PurInfo[] purchaseInfo;
    public GameObject[] cars;
    private PurSwitchCar carSwitcher;
    private PurBuyCar carBuyer;
    public Text costText;
    public Text coinBonusText;
    public GameObject coloredLights;
    public Light spotlight;
    public BlinkForSeconds insufficientFundsMessage;
    public BlinkForSeconds alreadyOwnedMessage;
    public GameObject buttonBuy;
    public GameObject buttonPlay;
    public GameObject labelCarCost;
    public int maxCars = 8;
    public int oldIndex = -1;
    
    void Awake()
    {
        instance = this;

        carSwitcher = new PurSwitchCar();
        carBuyer = new PurBuyCar(this);

        // cars[i] always matches purchaseInfo[i]. Each copy starts at x = 1000 and is only moved
        // onto the stage by PurSwitchCar.
        cars = new GameObject[purchaseInfo.Length];

        for ( int i = 0; i < purchaseInfo.Length; i ++ )
        {
            cars[i] = Instantiate(purchaseInfo[i].vehicle, new Vector3(1000,0,0), Quaternion.identity);
            purchaseInfo[i].purchased = getVehiclePurchaseStatus(i);
        }
    }

    /// <summary>
    /// Bit i of the mask marks car i as owned. For car 3 the mask is 1 &lt;&lt; 3 = 8, so a status
    /// of 10 (binary 1010) gives 10 &amp; 8 = 8, and the car counts as owned.
    /// </summary>
    public static bool getVehiclePurchaseStatus(int i)
    {
        return ((1 << i) & Global.vehiclePurchaseStatus) > 0;
    }

    /// <summary>
    /// This only ever sets the bit; passing false leaves the stored status unchanged.
    /// </summary>
    public static void setVehiclePurchaseStatus(int i, bool purchased)
    {
        if ( purchased )
        {
            Global.vehiclePurchaseStatus |= (1 << i);
        }
    }
    
    void Start ()
    {
        // switchCar adds its argument to index, so starting from 0 makes the selected vehicle the
        // first one shown. Because oldIndex is still -1, the switcher gets no old car and just
        // grows the new one in.
        index = 0;
        switchCar(Global.selectedVehicle);
    }

    void Update()
    {
        carSwitcher.update();
        carBuyer.update();

        updateLabels();
        readBackButton();
    }
    public void leftPressed()
    {
        switchCar(-1);
    }
    public void rightPressed()
    {
        switchCar(+1);
    }
    /// <summary>
    /// Takes an offset, not a target. -1 and +1 step through the cars. 0 refreshes the labels and
    /// buttons for the current car without animating, because index then equals oldIndex.
    /// </summary>
    public void switchCar(int adder)
    {
        if ( carSwitcher.isActive() ) return;
        if ( carBuyer.isActive() ) return;

        index += adder;

        // Wraps around: stepping left from 0 shows car maxCars - 1 (7 by default), and stepping
        // right from the last car shows car 0.
        if ( index < 0 ) index = maxCars - 1;
        else
        if ( index >= maxCars ) index = 0;

        bool purchased = purchaseInfo[index].purchased;

        ps.Play();

        costText.text = purchaseInfo[index].cost.ToString();
        coinBonusText.text = "Coin Bonus: " + purchaseInfo[index].coinBonus + " %";
        buttonBuy.SetActive(!purchased);
        buttonPlay.SetActive(purchased);
        coloredLights.SetActive(purchased);
        labelCarCost.SetActive(!purchased);

        // Only an owned car becomes the selected vehicle, so browsing past locked cars keeps the
        // last owned one selected.
        if ( purchased )
        {
            Global.selectedVehicle = index;
        }

        Debug.Log(oldIndex + "  " + index);

        if ( index != oldIndex )
        {
            carSwitcher.activate((oldIndex == -1) ? null : cars[oldIndex], cars[index]);
        }

        oldIndex = index;
    }
    
    public void buy()
    {
        if ( carSwitcher.isActive() ) return;
        if ( carBuyer.isActive() ) return;

        buyCar(index);
    }
    public void play()
    {
        // The play button is only shown for owned cars, so the index stored here is always an
        // owned vehicle.
        Global.playerPrefabId = index;

        SceneTransition.instance.gotoLighting();
    }

    private void buyCar(int currentIndex)
    {
        carBuyer.activate(currentIndex);
    }

    private void updateLabels()
    {
    }

    private void readBackButton()
    {
        if ( Input.GetKeyDown(KeyCode.Escape) )
        {
            SceneTransition.instance.gotoMenu();
        }
    }

    private void OnDisable()
    {
        FileOps.saveStats();
    }
}

/*
 * Runs a two-second purchase sequence for PurManager: activate checks ownership and funds, update
 * grows the spotlight, and at the end the coins are spent and ownership is stored.
 */
using UnityEngine;

public class PurBuyCar
{
    private bool active;
    private float timer;
    private PurManager purManager;
    private int carIndex;

    public PurBuyCar(PurManager purManager)
    {
        this.purManager = purManager;
    }
    
    /// <summary>
    /// An owned car or too few coins only blinks a message and leaves the buyer inactive, so
    /// nothing is spent.
    /// </summary>
    public void activate(int carIndex)
    {
        if ( purManager.purchaseInfo[carIndex].purchased )
        {
            purManager.alreadyOwnedMessage.setBlinking(3.0f, 0.5f);
            return;
        }

        if ( Global.totalCoins < purManager.purchaseInfo[carIndex].cost )
        {
            purManager.insufficientFundsMessage.setBlinking(3.0f, 0.3f);
            return;
        }

        active = true;
        timer = 0;
        this.carIndex = carIndex;
        purManager.spotlight.range = 0;
    }
    public void deactivate()
    {
        active = false;
        purManager.spotlight.range = 0;
    }
    public void update()
    {
        if ( !active ) return;

        timer += Time.deltaTime;

        // The range grows by 20 per second from 0, reaching about 40 when the two seconds end.
        purManager.spotlight.range += 20 * Time.deltaTime;

        if ( timer >= 2 )
        {
            buyCar();
        }
    }
    private void buyCar()
    {
        Global.spendCoins(purManager.purchaseInfo[carIndex].cost);
        purManager.purchaseInfo[carIndex].purchased = true;
        PurManager.setVehiclePurchaseStatus(carIndex, true);
        FileOps.saveStats();
        // This must run before switchCar(0), because switchCar returns early while this buyer is
        // active.
        deactivate();
        purManager.switchCar(0);
    }
    public bool isActive()
    {
        return active;
    }
}

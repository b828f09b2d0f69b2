/*
 * Acts as a static event hub for purchase screens. Each call method raises its matching event,
 * whether purchased, switched, car arrived or car departed, and skips raising it when no handler
 * is subscribed. Callers therefore never need a null check. Handlers subscribe directly to the
 * static events.
 */
using UnityEngine;
public class PurEvents : MonoBehaviour
{
    public delegate void DelVoidVoid();
    public static event DelVoidVoid evePurchased;
    public static event DelVoidVoid eveSwitched;
    public static event DelVoidVoid eveCarArrived;
    public static event DelVoidVoid eveCarDeparted;

    public PurEvents()
    {

    }
    public static void callPurchased() {
        if (evePurchased != null)
            evePurchased();
    }

    public static void callSwitched() {
        if (eveSwitched != null)
            eveSwitched();
    }

    public static void callCarDeparted() {
        if (eveCarDeparted != null)
            eveCarDeparted();
    }

    public static void callArrived() {
        if (eveCarArrived != null)
            eveCarArrived();
    }
}

/*
 * A data asset, creatable from the asset menu, that describes one purchasable vehicle: its prefab,
 * ownership flag, id, cost, stats and coin bonus, which Vehicle copies into Global.
 */
using UnityEngine;
[CreateAssetMenuAttribute(menuName = "Purchase/PurchaseInfo")]
public class PurInfo : ScriptableObject
{
    public GameObject vehicle;
    public bool purchased;    
    public int id;
    public int cost;
    public float speed;
    public float health;
    public float fuelConsumption;
    public int coinBonus;
    public PurInfo()
    {

    }
}

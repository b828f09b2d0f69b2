using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flashes red overlays on the left and right edges. Other code calls setCollisionLevel through the
/// static instance, and FixedUpdate fades both overlays back to clear.
/// </summary>
public class CollisionIndicator : MonoBehaviour
{
    public static CollisionIndicator instance;

    public Image collisionLeft;
    public Image collisionRight;

    private float leftCollisionLevel;
    private float rightCollisionLevel;

    private float decay = 2.0f;

    void Awake()
    {
        instance = this;
    }

    void FixedUpdate ()
    {
        // Alpha fades at 2 per second, so a full flash of 1 clears in half a second.
        float delta = decay * Time.deltaTime;
        leftCollisionLevel -= delta;
        rightCollisionLevel -= delta;
        if ( leftCollisionLevel < 0 ) leftCollisionLevel = 0;
        if ( rightCollisionLevel < 0 ) rightCollisionLevel = 0;

        collisionLeft.color = new Color(1, 0, 0, leftCollisionLevel);
        collisionRight.color = new Color(1, 0, 0, rightCollisionLevel);
    }

    /// <summary>
    /// The amount is capped at 1 and replaces the current level rather than adding to it. Any side
    /// other than left or right lights both overlays.
    /// </summary>
    public void setCollisionLevel(float amount, int side)
    {
        amount = Mathf.Min(amount, 1);
        if ( side == Global.TO_THE_LEFT ) leftCollisionLevel = amount;
        else
        if ( side == Global.TO_THE_RIGHT ) rightCollisionLevel = amount;
        else
        {
            leftCollisionLevel = amount;
            rightCollisionLevel = amount;
        }
    }
}

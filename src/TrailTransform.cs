/*
 * Moves this object to the bottom centre of its parent's mesh bounds, then reparents it to the
 * hierarchy root while keeping its world position; it does nothing if the parent has no
 * MeshRenderer.
 */
using UnityEngine;

public class TrailTransform : MonoBehaviour
{
    public TrailTransform()
    {

    }
    void Start()
    {
        MeshRenderer mr = transform.parent.GetComponent<MeshRenderer>();
        if (mr != null) {
            transform.position = new Vector3(mr.bounds.center.x, mr.bounds.min.y, mr.bounds.center.z);
            transform.SetParent(transform.parent.root);
        }
    }
}

/*
 * Makes a pickup fly to the truck once something touches it. A trigger hit disables the collider;
 * after mfdelay seconds the object moves toward the shared static _Truck at mfSpeed units per
 * second, and within 1 unit its renderer is hidden. Movement runs only while the object is on
 * screen. Leaving the screen restores its start local position, renderer and collider.
 */
using UnityEngine;

public class ColliderHandler : MonoBehaviour {
    private float mfSpeed = 35f;
    private float mfdelay = 0.25f;
    /// <summary>
    /// Shared by every pickup and read in Update, so it must be assigned before any pickup starts
    /// moving.
    /// </summary>
    public static Transform _Truck;
    private Vector3 mVec3startPosition;
    private Transform mCollider;
    private float mfTime;
    private bool moveCoin;
    private bool mbEnableUpdate;

    private void Awake()
    {
        this.mCollider = base.transform;
        this.mVec3startPosition = this.mCollider.localPosition;
    }

    private void Update()
    {
        if (!this.mbEnableUpdate || !this.moveCoin)
            return;
        // At 60 fps the 0.25 s delay lasts about 15 frames.
        if (this.mfTime < this.mfdelay)
        {
            this.mfTime += Time.deltaTime;
        }
        else
        {
            // At 60 fps this moves 35 × 0.0167 ≈ 0.58 units per frame; MoveTowards never
            // overshoots the target.
            if (Vector3.Distance(this.mCollider.position, ColliderHandler._Truck.position) > 1f)
                this.mCollider.position = Vector3.MoveTowards(this.mCollider.position, ColliderHandler._Truck.position, this.mfSpeed * Time.deltaTime);
            else
            {
                this.mCollider.renderer.enabled = false;
                this.moveCoin = false;
            }
        }
    }

    private void OnTriggerEnter(Collider Other)
    {
        this.moveCoin = true;
        this.mCollider.collider.enabled = false;
    }

    private void OnBecameVisible()
    {
        this.mbEnableUpdate = true;
    }

    private void OnBecameInvisible()
    {
        this.mbEnableUpdate = false;
        this.mCollider.localPosition = this.mVec3startPosition;
        this.mCollider.renderer.enabled = true;
        this.mCollider.collider.enabled = true;
    }
}

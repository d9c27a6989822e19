/*
 * Drives an animated enemy toward a target Transform whenever the static counter shared across
 * patrol2 instances is 1 or 2, and both values do the same thing. While moving, the enemy plays
 * the run clip, advances its transform and rigidbody toward the target, and turns to face it on
 * the horizontal plane. Once its position equals the target, it plays the idle clip and makes its
 * rigidbody kinematic.
 */
using System;
using UnityEngine;

[System.Serializable]
public class patrol2 : MonoBehaviour
{
    public Transform target;
    [NonSerialized]
    public static int counter;
    private Transform _me;
    public float localSpeed = 4f;
    public float speed;
    public AnimationClip runAnim;
    public AnimationClip idleAnim;
    public Transform model;

    public void Start()
    {
        if (!this._me)
        {
            // Private and not serialized, so _me is filled with this object's transform.
            this._me = transform;
        }
        // On arrival the idle clip runs once and then stops.
        this.model.animation[this.idleAnim.name].wrapMode = WrapMode.Once;
    }

    public void Update()
    {
        if (patrol2.counter == 1)
        {
            this.model.animation.Play(this.runAnim.name);
            // How far to move this frame: speed 4 at 0.02 s is 0.08 units. MoveTowards clamps the
            // step at the target.
            float step = this.speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, this.target.position, step);
            // Turns deltaTime × 9 of the way toward the target each frame, 0.18 at 0.02 s, for a
            // gradual turn.
            this._me.rotation = Quaternion.Slerp(this._me.rotation, Quaternion.LookRotation(this.target.position - this._me.position), Time.deltaTime * 9f);
            // Flattens the rotation to yaw only, so height differences never tilt the model.
            this._me.eulerAngles = new Vector3(0f, this._me.eulerAngles.y, 0f);
            // The localSpeed push goes toward the target and stops on it, so it never runs past.
            rigidbody.MovePosition(Vector3.MoveTowards(rigidbody.position, this.target.position, this.localSpeed * Time.deltaTime));
        }
        // Evaluated regardless of counter. MoveTowards ends exactly on the target, so this fires
        // at arrival and every frame after.
        if (transform.position == this.target.transform.position)
        {
            this.model.animation.Play(this.idleAnim.name);
            rigidbody.isKinematic = true;
        }
        if (patrol2.counter == 2)
        {
            this.model.animation.Play(this.runAnim.name);
            float step2 = this.speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, this.target.position, step2);
            this._me.rotation = Quaternion.Slerp(this._me.rotation, Quaternion.LookRotation(this.target.position - this._me.position), Time.deltaTime * 9f);
            this._me.eulerAngles = new Vector3(0f, this._me.eulerAngles.y, 0f);
            // The localSpeed push goes toward the target and stops on it, so it never runs past.
            rigidbody.MovePosition(Vector3.MoveTowards(rigidbody.position, this.target.position, this.localSpeed * Time.deltaTime));
        }
        if (transform.position == this.target.transform.position)
        {
            this.model.animation.Play(this.idleAnim.name);
            rigidbody.isKinematic = true;
        }
    }
}

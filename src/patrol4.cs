/*
 * Walks this object toward target each frame while the shared static counter is 1 or 2, playing
 * the run clip, turning only around the vertical axis, and moving both the transform and the
 * rigidbody. Once its position matches the target, it plays the idle clip and makes the rigidbody
 * kinematic. Start must cache the transform first because Update rotates through that cached
 * reference.
 */
using System;
using UnityEngine;

[Serializable]
public class patrol4 : MonoBehaviour
{
	public Transform target;
	/// <summary>
	/// Static, so every patrol4 shares it, and a value of 1 or 2 sets all of them moving at once;
	/// nothing in this class changes it.
	/// </summary>
	[NonSerialized]
	public static int counter;
	private Transform _me;
	public float localSpeed;
	public float speed;
	public AnimationClip runAnim;
	public AnimationClip idleAnim;
	public Transform model;
	public patrol4()
	{
		localSpeed = 4f;
	}
	public virtual void Start()
	{
		if (!_me)
		{
			_me = transform;
		}
		// The idle clip is set to play once instead of looping.
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
	}
	public virtual void Update()
	{
		if (counter == 1)
		{
			model.animation.Play(runAnim.name);
			// Worked example: speed 2 with a 0.02 s frame gives a 0.04 step, and MoveTowards never
			// passes the target.
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target.position, step);
			// The blend factor is deltaTime × 9, so a 0.02 s frame turns 0.18 of the remaining
			// angle.
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target.position - _me.position), Time.deltaTime * 9f);
			// Zeroing pitch and roll keeps the body upright even when the target is higher or
			// lower.
			_me.eulerAngles = new Vector3(0f, _me.eulerAngles.y, 0f);
			// Pushes localSpeed (default 4) units per second toward the target, stopping on it.
			rigidbody.MovePosition(Vector3.MoveTowards(rigidbody.position, target.position, localSpeed * Time.deltaTime));
		}
		// MoveTowards lands exactly on the target, and Unity's Vector3 equality allows a tiny
		// tolerance, so this becomes true on arrival.
		if (transform.position == target.transform.position)
		{
			model.animation.Play(idleAnim.name);
			// Being kinematic, the body is no longer pushed by physics once it has arrived.
			rigidbody.isKinematic = true;
		}
		// Repeats the counter == 1 branch unchanged for the second counter value.
		if (counter == 2)
		{
			model.animation.Play(runAnim.name);
			float step2 = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target.position, step2);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target.position - _me.position), Time.deltaTime * 9f);
			_me.eulerAngles = new Vector3(0f, _me.eulerAngles.y, 0f);
			rigidbody.MovePosition(Vector3.MoveTowards(rigidbody.position, target.position, localSpeed * Time.deltaTime));
		}
		if (transform.position == target.transform.position)
		{
			model.animation.Play(idleAnim.name);
			rigidbody.isKinematic = true;
		}
	}
	public virtual void Main()
	{
	}
}

/*
 * Moves a CharacterController with keyboard input and its own gravity.
 */
using UnityEngine;

[System.Serializable]
public class CharacterMovement : MonoBehaviour {
	public float speed = 7;
	public float gravity = 10;
	private CharacterController controller;
	private Vector3 moveDirection = Vector3.zero;
	// Use this for initialization
	public virtual void Start () {
		controller = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Vertical speed drops by gravity per second until it reaches -gravity, so the fall speed
		// is capped at 10 with the defaults.
		if(this.moveDirection.y > -this.gravity)
		{
			this.moveDirection.y = this.moveDirection.y - this.gravity * Time.deltaTime;
		}
		// Vertical movement is applied before the ground check, so isGrounded reflects this
		// frame's Move.
		this.controller.Move(this.moveDirection * Time.deltaTime);
		Vector3 left = transform.TransformDirection(Vector3.left);
		
		if(this.controller.isGrounded)
		{
			// Only one input acts per frame, in the order Space, w, s, a, d. Jumping sets an
			// upward speed equal to speed, 7 by default.
			if(Input.GetKeyDown(KeyCode.Space))
			{
				this.moveDirection.y = this.speed;
			} else if(Input.GetKey("w")) {
				if(Input.GetKey(KeyCode.LeftShift))
				{
					// SimpleMove takes a speed in units per second and adds its own gravity, so no
					// deltaTime is applied; LeftShift doubles the speed.
					this.controller.SimpleMove(transform.forward * this.speed * 2);
				} else {
					this.controller.SimpleMove(transform.forward * this.speed);
				}
			} else if(Input.GetKey("s")) {
				if(Input.GetKey(KeyCode.LeftShift))
				{
					this.controller.SimpleMove(transform.forward * -this.speed * 2);
				} else {
					this.controller.SimpleMove(transform.forward * -this.speed);
				}
			} else if(Input.GetKey("a")) {
				if(Input.GetKey(KeyCode.LeftShift))
				{
					this.controller.SimpleMove(left * this.speed * 2);
				} else {
					this.controller.SimpleMove(left * this.speed);
				}
			} else if(Input.GetKey("d")) {
				if(Input.GetKey(KeyCode.LeftShift))
				{
					// The negated left vector moves the character to the right.
					this.controller.SimpleMove(left * -this.speed * 2);
				} else {
					this.controller.SimpleMove(left * -this.speed);
				}
			}
		} else {
			// In the air only w steers. Move has no built-in time scaling, so deltaTime is
			// multiplied in here.
			if(Input.GetKey("w"))
			{
				Vector3 forward = transform.TransformDirection(0, 0, 1);
				if(Input.GetKey(KeyCode.LeftShift))
				{
					this.controller.Move(forward * Time.deltaTime * this.speed * 2);
				} else {
					this.controller.Move(forward * Time.deltaTime * this.speed);
				}
			}
		}
	}
}

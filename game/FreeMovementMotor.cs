using UnityEngine;

namespace game
{
public class FreeMovementMotor : MovementMotor
{
	public float walkingSpeed = 5;
	public float walkingSnappyness = 50;
	public float turningSmoothing = 0.15f;

	/// <summary>
	/// Zero movement stops the body at once, save its fall under gravity; otherwise a force scaled by snappyness pushes velocity
	/// toward walkingSpeed along the direction.
	/// </summary>
	public void FixedUpdate() {
		if (movementDirection == Vector3.zero) {
			rigidbody.velocity = rigidbody.useGravity ? new Vector3(0, rigidbody.velocity.y, 0) : Vector3.zero;
		}
		else {
			var targetVelocity = movementDirection * walkingSpeed;
			var deltaVelocity = targetVelocity - rigidbody.velocity;
			// Under gravity the vertical part is left alone so the motor does not fight falling.
			if ( rigidbody.useGravity ) {
				deltaVelocity.y = 0;
			}
			rigidbody.AddForce(deltaVelocity * walkingSnappyness, ForceMode.Acceleration);
		}
		
		// With no facing set, the body turns toward where it moves, and with neither set it stops
		// turning.
		var faceDir = facingDirection;
		if ( faceDir == Vector3.zero ) {
			faceDir = movementDirection;
		}
		
		if ( faceDir == Vector3.zero ) {
			rigidbody.angularVelocity = Vector3.zero;
		}
		else {
			var angle = MathUtils.AngleAroundAxis(transform.forward, faceDir, Vector3.up);
			
			rigidbody.angularVelocity = Vector3.up * angle * turningSmoothing;
		}
	}
} // FreeMovementMotor
} // ns game

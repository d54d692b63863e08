/*
 * Shared motor input: where to move, a target point, and which way to face.
 */
using UnityEngine;

namespace game
{
public class MovementMotor : MonoBehaviour
{
	public Vector3 movementDirection;
	public Vector3 movementTarget;
	public Vector3 facingDirection;
}
}

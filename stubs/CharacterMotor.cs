// Stand-in for the engine's standard character motor. There is no physics: it moves its transform
// by the input direction and its velocity, jumps when grounded, and falls while not grounded; the
// host says when it stands on ground.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool grounded = true;
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump;
	public float maxSpeed = 6;
	public float jumpSpeed = 4;
	public float gravity = 10;
	public Vector3 velocity = Vector3.zero;

	public void SetVelocity(Vector3 newVelocity)
	{
		velocity = newVelocity;
		grounded = false;
	}

	public void Update()
	{
		if (grounded)
		{
			velocity = Vector3.zero;
			if (inputJump) SetVelocity(new Vector3(0, jumpSpeed, 0));
		}
		else
		{
			velocity.y -= gravity * Time.deltaTime;
		}
		transform.position = transform.position + (inputMoveDirection * maxSpeed + velocity) * Time.deltaTime;
	}
}

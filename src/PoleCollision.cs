/*
 * Tracks the player's left-to-right vector each frame and passes collision starts to the player.
 * When a collision ends, it pushes this body along that vector with a boost scaled by speed and
 * tilt.
 */
using UnityEngine;

public class PoleCollision : MonoBehaviour {
	private Vector3 _LRVector;
	private float boost=250.0f;
	
	// Update is called once per frame
	void Update () {
		_LRVector = GameTools.Level.Player.Right.position - GameTools.Level.Player.Left.position;
	}
	void OnCollisionEnter(Collision collision)
	{
		GameTools.Level.Player.collide(collision);
	}
	void OnCollisionExit(Collision collision)
	{
		Vector3 bounceDirection = this.bounceDirection();
		float addForce = this.calcAddBoost();
		rigidbody.AddForce(bounceDirection*addForce);
	}
	
	public Vector3 bounceDirection()
	{
		Vector3 direction = _LRVector; 
		
		direction.Normalize();
		// Absolute values make every component non-negative, so the push never points toward -x,
		// -y or -z; a zero vector gives no push.
		direction.x = Mathf.Abs(direction.x);
		direction.y = Mathf.Abs(direction.y);
		direction.z = Mathf.Abs(direction.z);
		
		
		return direction;
	}
	
	public float calcAddBoost()
	{
		float Ztheta, velocity, tantDeg, addVelocity;
		Vector3 euler = this.transform.eulerAngles;
		
		Ztheta = euler.z;
		velocity = rigidbody.velocity.magnitude;
		addVelocity = boost + velocity*0.2f;
		tantDeg = 0.0f;
		// Uses tan or its inverse so the factor is the tan of the angle to the nearest multiple of
		// 90°. For example, 30° gives 0.577, 60° gives 1/tan 60° = 0.577 and 45° gives 1.
		if (Ztheta >= 0.0f && Ztheta < 45.0f)
		{
			tantDeg = Mathf.Tan(Ztheta*Mathf.Deg2Rad);
			
		}
		else if (Ztheta >= 45.0f && Ztheta < 90.0f)
		{
			tantDeg = 1.0f/Mathf.Tan(Ztheta*Mathf.Deg2Rad);
		}
		else if (Ztheta >= 90.0f && Ztheta < 135.0f)
		{
			tantDeg = 1.0f/Mathf.Tan(Ztheta*Mathf.Deg2Rad);
		}
		else if (Ztheta >= 135.0f && Ztheta < 180.0f)
		{
			tantDeg = Mathf.Tan(Ztheta*Mathf.Deg2Rad);		
		}
		else if (Ztheta >= 180.0f && Ztheta < 225.0f)
		{
			tantDeg = Mathf.Tan(Ztheta*Mathf.Deg2Rad);						
		}
		else if (Ztheta >= 225.0f && Ztheta < 270.0f)
		{
			tantDeg = 1.0f/Mathf.Tan(Ztheta*Mathf.Deg2Rad);
		}
		else if (Ztheta >= 270.0f && Ztheta < 315.0f)
		{
			tantDeg = 1.0f/Mathf.Tan(Ztheta*Mathf.Deg2Rad);		
		}
		else if (Ztheta >= 315.0f && Ztheta < 360.0f)
		{
			tantDeg = Mathf.Tan(Ztheta*Mathf.Deg2Rad);
		}
	
		if (tantDeg < 0.0f)
		{
			tantDeg = Mathf.Abs(tantDeg);
		}
		// Example: at speed 10 the boost is 250 + 2 = 252; at 30° the result is 252 × 0.577 ≈ 145.
		return addVelocity*tantDeg;
		
	}
	
}

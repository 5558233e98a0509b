using UnityEngine;

public class RearColliderControll : MonoBehaviour
{
	public GameObject moto;
	private bool isGround;

	void Start()
	{
	
	}
	
	/// <summary>
	/// Pushes forward only while the vertical axis is positive and the collider is touching
	/// something.
	/// </summary>
	void Update()
	{
		if(Input.GetAxis("Vertical") > 0  && isGround)
		{
			Debug.Log("SSSSSSSSS");
			rigidbody.AddForce(Vector3.forward * 100, ForceMode.Acceleration);
		}
	}	

	void OnCollisionEnter(Collision collisionInfo) 
	{
		isGround = true;
	}

	void OnCollisionExit(Collision collisionInfo) 
	{
		// A single exit clears the flag; a contact that remains sets it again on its next stay.
		isGround = false;
	}
	
	void OnCollisionStay(Collision collisionInfo) 
	{
		isGround = true;
	}
}

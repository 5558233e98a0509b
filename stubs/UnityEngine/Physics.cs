// Stand-in for Unity's engine API: Rigidbody, the colliders, collisions and Physics.Raycast.
// There is no simulation: forces change velocities, and the world's one collider is flat ground
// at y = 0, under the bike while the start says so.
namespace UnityEngine
{
	public enum ForceMode
	{
		Impulse,
		Acceleration
	}

	public enum RigidbodyInterpolation
	{
		None,
		Interpolate
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
		public float mass = 1;
		public RigidbodyInterpolation interpolation;
		public bool isKinematic;
		public bool freezeRotation;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += Change(force, mode);
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode)
		{
			AddForce(transform.rotation * force, mode);
		}

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			angularVelocity += Change(torque, mode);
		}

		public void AddRelativeTorque(Vector3 torque, ForceMode mode)
		{
			AddTorque(transform.rotation * torque, mode);
		}

		Vector3 Change(Vector3 amount, ForceMode mode)
		{
			return mode == ForceMode.Impulse ? amount / mass : amount * Time.deltaTime;
		}
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public bool isGrounded;
		public float motorTorque;
		public float brakeTorque;
		public Vector3 center;
		public float suspensionDistance;
		public float radius;
		public float steerAngle;
		public float rpm;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Physics
	{
		// Set by the start's ground command.
		public static bool groundUnderBike;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			direction = direction / direction.magnitude;
			if(!groundUnderBike || direction.y >= 0)
				return false;
			float toGround = origin.y / -direction.y;
			if(toGround < 0 || toGround > distance)
				return false;
			hitInfo.point = origin + direction * toGround;
			return true;
		}
	}
}

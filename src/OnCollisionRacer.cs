/*
 * On the rider's first collision with anything not tagged "Moto", swaps the rider for a ragdoll:
 * the ragdoll root is placed on the rider, each bone copies its T counterpart's rotation, every
 * bone goes non-kinematic and the pelvis takes the rider's velocity. The camera target then
 * follows TPelvis, the rider object is destroyed, and the bike controller is marked dead unless
 * the run already finished. Every third death shows the AdMob ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class OnCollisionRacer : MonoBehaviour
{
	public GameObject RacerDead;

	public GameObject Pelvis;
	public GameObject LThigh;
	public GameObject LCalf;
	public GameObject LFoot;
	public GameObject RThigh;
	public GameObject RCalf;
	public GameObject RFoot;
	public GameObject Spine;
	public GameObject LArm;
	public GameObject LForearm;
	public GameObject RArm;
	public GameObject RForearm;
	public GameObject Head;

	public GameObject TPelvis;
	public GameObject TLThigh;
	public GameObject TLCalf;
	public GameObject TLFoot;
	public GameObject TRThigh;
	public GameObject TRCalf;
	public GameObject TRFoot;
	public GameObject TSpine;
	public GameObject TLArm;
	public GameObject TLForearm;
	public GameObject TRArm;
	public GameObject TRForearm;
	public GameObject THead;

	public GameObject Moto;

	public GameObject targetCam;

	public static OnCollisionRacer Instance { get; set; }
	
	public void Awake()
	{
		Instance = this;
	}

	public bool isDead = false;


	void Update()
	{
	}

	void OnTriggerEnter(Collider other)
	{
	}

	void OnCollisionEnter(Collision col)
	{
		// isDead stops a second contact from running this again before Destroy takes effect at the
		// end of the frame.
		if(col.gameObject.tag != "Moto" && !isDead)
		{

			isDead = true;


			// The count is kept on the AdMob instance, not on this rider: it goes 1, 2, 3, and at
			// 3 the ad is shown and it resets to 0.
			AdMob.Instance.countDead++;
			if(AdMob.Instance.countDead > 2)
			{
				AdMob.Instance.showAd();
				AdMob.Instance.countDead = 0;
			}

			RacerDead.transform.position = transform.position;
			RacerDead.transform.rotation = transform.rotation;

			Pelvis.transform.rotation = TPelvis.transform.rotation;
			LThigh.transform.rotation = TLThigh.transform.rotation;
			LCalf.transform.rotation = TLCalf.transform.rotation;
			LFoot.transform.rotation = TLFoot.transform.rotation;
			RThigh.transform.rotation = TRThigh.transform.rotation;
			RCalf.transform.rotation = TRCalf.transform.rotation;
			RFoot.transform.rotation = TRFoot.transform.rotation;
			Spine.transform.rotation = TSpine.transform.rotation;
			LArm.transform.rotation = TLArm.transform.rotation;
			LForearm.transform.rotation = TLForearm.transform.rotation;
			RArm.transform.rotation = TRArm.transform.rotation;
			RForearm.transform.rotation = TRForearm.transform.rotation;
			Head.transform.rotation = THead.transform.rotation;

			Pelvis.rigidbody.isKinematic = false;
			LThigh.rigidbody.isKinematic = false;
			LCalf.rigidbody.isKinematic = false;
			LFoot.rigidbody.isKinematic = false;
			RThigh.rigidbody.isKinematic = false;
			RCalf.rigidbody.isKinematic = false;
			RFoot.rigidbody.isKinematic = false;
			Spine.rigidbody.isKinematic = false;
			LArm.rigidbody.isKinematic = false;
			LForearm.rigidbody.isKinematic = false;
			RArm.rigidbody.isKinematic = false;
			RForearm.rigidbody.isKinematic = false;
			Head.rigidbody.isKinematic = false;

			// Lets the parent body tumble freely once the rider is gone.
			transform.parent.gameObject.rigidbody.freezeRotation = false;

			Pelvis.rigidbody.velocity = this.rigidbody.velocity;

			targetCam.transform.parent = TPelvis.transform;
			targetCam.transform.position = TPelvis.transform.position;

			Destroy(this.gameObject);

			// A finished run stays finished; a crash after the finish does not mark the controller
			// dead.
			if(!MotoBikeController.Instance.isFinished)
				MotoBikeController.Instance.isDead = true;


		}
	}

	void OnCollisionStay(Collision col)
	{
	}
}

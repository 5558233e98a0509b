using UnityEngine;

[ExecuteInEditMode]
public class OnFinish : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Each level start replaces the interstitial with a fresh request.
		AdMob.Instance.newRequest();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		
		// Progress is written only when the racer crossed the line alive.
		if(!OnCollisionRacer.Instance.isDead){
		
			// Finishing build index 3 writes "lvl4", the key MenuGUI reads to unlock level 4.
			int newLockLevel = Application.loadedLevel + 1;
			string lvl = "lvl"+newLockLevel.ToString();
		
				PlayerPrefs.SetInt(lvl, 1);
				
				MotoBikeController.Instance.isFinished = true;

					AdMob.Instance.showAd();
		}
	}
}

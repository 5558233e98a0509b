/*
 * Destroys its object at start when the quality level is below 3.
 */
using UnityEngine;

public class SmokeController : MonoBehaviour
{
	void Start()
	{
		Debug.Log(QualitySettings.GetQualityLevel().ToString());
		if(QualitySettings.GetQualityLevel() < 3)
			Destroy(this.gameObject);
	}
	
	void Update()
	{
	
	}
}

/*
 * Plays its sound once, on the first collision, pitched higher for faster impacts.
 */
using UnityEngine;

public class Padenie : MonoBehaviour
{
	private bool isPlayed = false;

	void Start()
	{
	
	}
	
	void Update()
	{
	}

	void OnCollisionEnter(Collision col)
	{
		if(!isPlayed)
		{
			audio.pitch = rigidbody.velocity.magnitude / 5 + 1.59f;
			audio.Play();
			isPlayed = true;
		}
	}
}

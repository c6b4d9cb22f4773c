/*
 * Each pickup adds itself to a shared count on Start and removes itself when a Character touches
 * it; when the count reaches zero the next scene loads.
 */
using UnityEngine;

public class Pickupable : MonoBehaviour {
	public static int count = 0;
	public AudioClip audioClip;
	
	private bool collected = false;
	
	public void Start () {
		count++;
	}
	
	public void OnTriggerEnter (Collider other) {
		if (other.GetComponent<Character> ()) {
			Destroy (gameObject);
			other.GetComponent<AudioSource>().PlayOneShot (audioClip);
			count--;
			
			if(count <= 0) {
				Character.GoToNextLevel (Character.currentScene + 1);
			}
		}
	}
}

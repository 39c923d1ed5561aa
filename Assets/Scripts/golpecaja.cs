/*
 * Plays the Golpe clip on this object's AudioSource on every collision.
 */
using System.Xml.Serialization;
using UnityEngine;
public class golpecaja : MonoBehaviour {
	public AudioClip Golpe;
	void OnCollisionEnter(Collision hit){
		GetComponent<AudioSource>().PlayOneShot(Golpe);
	}

	void Start () {
	}

	void Update () {
	}
}

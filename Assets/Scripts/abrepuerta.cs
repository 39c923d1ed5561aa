/*
 * Opens a door once when Tetoca is called, playing "abrepuerta" and a sound, and then ignores
 * later calls. While an object named "llavedorada" or "llaveroja" still exists, "puerta1" or
 * "puertazombie" stays shut and shows the Pista panel with an error sound. Start must run first,
 * because it sets anim.
 */
using System.Xml.Serialization;
using UnityEngine;


public class abrepuerta : MonoBehaviour {
	private 	Animation 	anim;
	public 		AudioClip 	sonido, sonido_error;
	public 		GameObject 	Pista;
	void Start() {
		anim	= GetComponent <Animation> ();
	}

	void Update () {	
	}

	private 	bool abierta;
	public void Tetoca(){

		//puerta 1 necesita llave para abrirse
		if (abierta) {
			return;
		}

		if (transform.name == "puerta1" && GameObject.Find("llavedorada")) {
			if (!Pista.activeSelf) {
				Pista.GetComponent<CPanel> ().Muestra (true);
				GetComponent<AudioSource> ().PlayOneShot (sonido_error);
			}
			return;
		}

		if (transform.name == "puertazombie") {
			if (GameObject.Find("llaveroja")) {
				if (!Pista.activeSelf) {
					Pista.GetComponent<CPanel>().Muestra(true);
					GetComponent<AudioSource> ().PlayOneShot (sonido_error);
				}
				return;
			} else {
				// Opening the zombie door disables its collider and calls Reactivacion on the
				// object named "vecino".
				GetComponent<BoxCollider>().enabled 	= false;
				GameObject.Find ("vecino").GetComponent<zombie>().Reactivacion();
			}
		}
		Debug.Log ("tocada.......");
		anim.Play ("abrepuerta", PlayMode.StopAll);
		GetComponent<AudioSource> ().PlayOneShot (sonido);
		abierta = true;
	}
}

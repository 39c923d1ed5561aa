/*
 * Swings a door open once the Player bumps or touches it, then reacts to later touches according
 * to the key objects still in the scene. Contacto starts the rotation in Update, and yadentro, set
 * by CierraPuerta, halts it and switches Tetoca to its inside branches. AbrePuerta clears yadentro
 * again.
 */
using UnityEngine;

public class AbrePuertaEntrada : MonoBehaviour {

	private Vector3 PosIni;
	private bool Contacto;
	public AudioClip SonidoAbre;
	public AudioClip SonidoError;
	public GameObject Pista;
	public GameObject PistaDentro;
	public GameObject MensajeGana;
	Quaternion giroinicial;
	bool yadentro;

	public void AbrePuerta(){
		
		Contacto = true;
		yadentro = false;
		GetComponent<AudioSource>().PlayOneShot(SonidoAbre);

	}

	public void CierraPuerta(){
		transform.localRotation= giroinicial;
		yadentro = true;
		GetComponent<AudioSource> ().PlayOneShot (SonidoError);
	}

	public void Tetoca(){
		// GameObject.Find gives null, which tests false, when no active object has that name, so
		// this branch needs llaveverde to exist after closing.
		if (GameObject.Find ("llaveverde") && yadentro) {
			if(!PistaDentro.activeSelf){
				GetComponent<AudioSource>().PlayOneShot(SonidoError);
			PistaDentro.GetComponent<CPanel>().Muestra(true);}
			return;
		}
		if (yadentro && !GameObject.Find ("llaveverde")) {
			// The sound and MuestraCompleto fire only while the renderer is on; disabling it next
			// makes repeat touches only reshow the panel.
			if(GetComponent<MeshRenderer>().enabled){
				GetComponent<AudioSource>().PlayOneShot(SonidoAbre);
			GameObject.Find("publicidadadmob").GetComponent<GoogleMobileAdsDemoScript>().SendMessage("MuestraCompleto");}
			GetComponent<MeshRenderer>().enabled=false;
			MensajeGana.GetComponent<CPanel>().Muestra(true);

			return;
		}
		if(yadentro){return;}
		if (GameObject.Find ("llave_plata")) {
			if(!Pista.activeSelf){
				GetComponent<AudioSource>().PlayOneShot(SonidoError);
				Pista.GetComponent<CPanel>().Muestra(true);}
			return;
		}


		if (Contacto == false) {Contacto=true;
		GetComponent<AudioSource>().PlayOneShot(SonidoAbre);}
	}


		
	void OnCollisionEnter(Collision Hit)
	{ Debug.Log (Hit.gameObject.tag);
		if (Hit.transform.tag == "Player" && Contacto==false) {Contacto=true;
			GetComponent<AudioSource>().PlayOneShot(SonidoAbre);}
		
	}



	// Use this for initialization
	void Start () {Contacto=false;
		PosIni = transform.position;
		giroinicial = transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () { 
		// At 60 frames per second each frame turns about 0.17 degrees, until world Y reaches 258.
		if (Contacto && yadentro==false) {if (transform.eulerAngles.y <258f) {
				Debug.Log (transform.eulerAngles.y);
				transform.Rotate (0, 0, 10f * Time.deltaTime);}}
		
	}

}

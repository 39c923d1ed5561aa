/*
 * Runs the same open, close and touch logic as the entrance door, but plays SonidoCierra on
 * closing, sends no message on winning and stops opening at 45 degrees. Start stores the rotation
 * that CierraPuerta snaps back to.
 */
using UnityEngine;

public class AbrePuertaEntradaBruja : MonoBehaviour {

	private Vector3 PosIni;
	private bool Contacto;
	public AudioClip SonidoAbre;
	public AudioClip SonidoError;
	public AudioClip SonidoCierra;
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
		GetComponent<AudioSource> ().PlayOneShot (SonidoCierra);
	
	
	}

	public void Tetoca(){
		if (GameObject.Find ("llaveverde") && yadentro) {
			if(!PistaDentro.activeSelf){
				GetComponent<AudioSource>().PlayOneShot(SonidoError);
				PistaDentro.GetComponent<CPanel>().Muestra(true);}
			return;
		}
		// Once closed with llaveverde gone, the first touch plays the sound and hides the door;
		// every touch reshows MensajeGana.
		if (yadentro && !GameObject.Find ("llaveverde")) {
			if(GetComponent<MeshRenderer>().enabled){
				GetComponent<AudioSource>().PlayOneShot(SonidoAbre);}
			GetComponent<MeshRenderer>().enabled=false;
			MensajeGana.GetComponent<CPanel>().Muestra(true);

			return;
		}
		if(yadentro){return;}
		// Before closing, an existing llave_plata blocks opening and shows Pista, playing the
		// error sound only while Pista is hidden.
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
		// The turn is about local Z, but the stop check reads world Y against 45.
		if (Contacto && yadentro==false) {if (transform.eulerAngles.y <45f) {
				transform.Rotate (0, 0, 10f * Time.deltaTime);}}

	}

}

/*
 * Drives the start menu: buttons open store pages, start level 1 or 2, or show the premium panel,
 * and Escape quits. Quitting and loading both fade PanelOscuro toward colorfinal each frame and
 * act once its alpha passes 0.7. Salir selects quitting; otherwise the level at LevelToLoad is
 * loaded. Ads are controlled by messages sent to the object named "publicidadadmob".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;

using UnityEngine.Purchasing;


public class menuini : MonoBehaviour {
	
	public GameObject 		PanelOscuro,PanelPremium;
	Color 			cpanelOscuro, colorfinal;
	bool 			Salir;
	public Text 		textosale;
	bool 			Tini;
	int 			LevelToLoad;
	public 	AudioClip 	GritoBruja, GritoZombie;
	public	GameObject	ImgCandado;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("MuestraPubli", 0);
		// Because NivelBruja is set to 1 here, the check below hides the padlock and BtnPlayWitch
		// takes its unlocked branch.
		PlayerPrefs.SetInt ("NivelBruja", 1); // para desbloquear siempre
		Salir				= false;
		cpanelOscuro 		= PanelOscuro.GetComponent<Image>().color;
		colorfinal 			= new Color (0.2f, 0.0f, 0.5f, 0.75f);
		Tini 				= true;
		LevelToLoad			= 0;
		if (PlayerPrefs.GetInt ("NivelBruja") == 1) {
			ImgCandado.SetActive(false);
		}
		}
		
	public void AbreAppEnduro(){
		Application.OpenURL ("market://details?id=com.drabevel.boxhelix");
	}
	public void BtnMasJuegos(){
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}
	public void BtnRate(){
		Application.OpenURL ("market://details?id=com.drabevel.neighbor");
	}
	public void BtnTwitter(){
		Application.OpenURL ("https://twitter.com/drabevel");
	}
	
	public void AbreAppQR(){
		Application.OpenURL ("market://details?id=com.drabevel.qrlector");
	}
	public void AbreAppMedidor(){
		Application.OpenURL ("market://details?id=com.drabevel.speedtest");
	}
	public void CompraPremiumRealizada(){
		// quitar la publicidad
		PlayerPrefs.SetInt ("MuestraPubli", 0);
		// desbloquear la bruja
		PlayerPrefs.SetInt ("NivelBruja", 1);
		PlayerPrefs.Save ();
		GameObject.Find ("publicidadadmob").GetComponent<GoogleMobileAdsDemoScript> ().SendMessage ("OcultaTodos");
		GameObject.Find ("PanelInfoPremium").GetComponent<CPanel> ().Muestra (false);
		// quitar el candado
		ImgCandado.SetActive(false);


		GetComponent<AudioSource>().PlayOneShot(GritoBruja);

	}

	// Update is called once per frame
	void Update () {
		// The banner is shown on the first frame after four seconds from level load, and clearing
		// Tini stops it from repeating.
		if(Tini && Time.timeSinceLevelLoad>4){
			Tini 		= false;
    		GameObject.Find ("publicidadadmob").GetComponent<GoogleMobileAdsDemoScript>().SendMessage ("MuestraBanner");
		}
		
		// control del back button
		if (Input.GetKey(KeyCode.Escape)) {
			Salir=true;
			PanelOscuro.SetActive(true);
			textosale.text = "Bye!";
		}
		if (Salir) {
			// At 60 fps the lerp factor is about 0.17, so each frame covers roughly a sixth of the
			// remaining gap. The test uses 0.7 because the lerp only approaches the target alpha
			// of 0.75.
			PanelOscuro.GetComponent<Image>().color = Color.Lerp(PanelOscuro.GetComponent<Image>().color, colorfinal, 10.0f * Time.deltaTime);
			if(PanelOscuro.GetComponent<Image>().color.a>0.7f){
				GameObject.Find ("publicidadadmob").GetComponent<GoogleMobileAdsDemoScript>().SendMessage ("MuestraCompleto");
				Application.Quit();
			}
		}
		
		// This runs only while Salir is false, so Escape overrides a pending level load.
		if (PanelOscuro.activeSelf && !Salir) {
			PanelOscuro.GetComponent<Image>().color = Color.Lerp(PanelOscuro.GetComponent<Image>().color, colorfinal, 10.0f * Time.deltaTime);
			if(PanelOscuro.GetComponent<Image>().color.a>0.7f){
				Application.LoadLevel(LevelToLoad);
			}
		}
		
		
	}
	public void BtnPlay(){
		GameObject.Find ("publicidadadmob").GetComponent<GoogleMobileAdsDemoScript>().SendMessage ("MuestraCompleto");
		PanelOscuro.SetActive(true);
		// Setting timeScale to 1 lets the fade progress, since the fade is driven by
		// Time.deltaTime.
		Time.timeScale					= 1; 
		LevelToLoad						= 1;
		GetComponent<AudioSource>().PlayOneShot(GritoZombie);

	}
	public void BtnPlayWitch(){
		if (PlayerPrefs.GetInt ("NivelBruja") == 1) {
			PanelOscuro.SetActive(true);
			Time.timeScale					= 1; 
			LevelToLoad						= 2;
			GetComponent<AudioSource>().PlayOneShot(GritoBruja);
			
		}
		else{
			PanelPremium.GetComponent<CPanel>().Muestra(true);
		}
	}
}

// Stand-in of the ad plug-in's script on the object named publicidadadmob: no ad service is reached.
// It keeps and logs the ads that it would show.
using System.Collections.Generic;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public readonly List<string> Mostrados = new List<string>();

	void Muestra(string anuncio) {
		Mostrados.Add(anuncio);
		Debug.Log("Anuncio: " + anuncio);
	}
	public void MuestraBanner() { Muestra("banner"); }
	public void MuestraCompleto() { Muestra("completo"); }
	public void OcultaTodos() {
		Mostrados.Clear();
		Debug.Log("Anuncios ocultos");
	}
}

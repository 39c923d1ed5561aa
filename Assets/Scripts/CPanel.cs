using UnityEngine;

public class CPanel : MonoBehaviour {

	// Muestra u oculta el panel activando o desactivando su objeto.
	public void Muestra(bool ver){
		gameObject.SetActive (ver);
	}
}

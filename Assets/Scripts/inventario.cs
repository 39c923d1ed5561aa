using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class inventario : MonoBehaviour {
	public Image[] imagenes;
	public Sprite[] imagenes_desb;
	public Sprite candado, Imagedesbloq ;
	public GameObject[]	Cartas;
	public Text TituloCarta;
	public Text TextoCarta;
	public GameObject Carta;
	string mensajeini, tituloini;
	public void PulsaInventario(int cual){
		// cual is 1-based, so button 1 reads index 0. An item counts as owned only when Refresca
		// has already put its unlocked sprite on the Image.
		if (imagenes [cual - 1].sprite == imagenes_desb [cual - 1]) {
			Debug.Log (imagenes_desb [cual - 1].name);
			// This resets the card to the texts captured in Start, which is what hojapapel shows.
			TextoCarta.text 	= mensajeini;
			TituloCarta.text 	= tituloini;
			if (imagenes_desb [cual - 1].name == "hojapapel") {
				TextoCarta.text 	= mensajeini;
			} else if (imagenes_desb [cual - 1].name == "telefono") {
				TextoCarta.text 	= "You have the smartphone. Touch it for switch on the torch. The smartphone has an EMF detector installed. Indicates the distance to potential sources of electromagnetic disturbance. It will serve to keep you from evil. If you are less than 30 meters, you could die.";
				TituloCarta.text 	= "Smartphone";
			} else {
				TextoCarta.text 	= "You have this key. Search for the door";
				TituloCarta.text 	= "KEY";
			}
			Carta.GetComponent<CPanel> ().Muestra (true);
		} else {
			Debug.Log (cual);
			TituloCarta.text 		= "Item not found";
			TextoCarta.text 		= "You do not have that object yet";
			Carta.GetComponent<CPanel> ().Muestra (true);
		}
	}
	public void Refresca(){	// si no tienes la ficha la pone oculta(candado)
		int i;
		for (i = 0; i < imagenes.Length; i++) {
			imagenes[i].sprite = candado;
		}
		for (int j = 0; j < Cartas.Length; j++) {
			// A slot unlocks once its Cartas entry is null or destroyed. Cartas, imagenes and
			// imagenes_desb must be parallel, and imagenes must be at least as long as Cartas.
			if(Cartas[j] == null){
				imagenes[j].sprite = imagenes_desb[j];
			}
		}
	}
	void OnEnable(){ // en lugar del start mejor el onenable de este objeto padre sino solo se lanza la primera vez
			Refresca ();
	}
	// Use this for initialization
	void Start () {
		// These are captured before any item text overwrites them.
		mensajeini 	= TextoCarta.text;
		tituloini 	= TituloCarta.text;
	}
	
	// Update is called once per frame
	void Update () {
	}
}

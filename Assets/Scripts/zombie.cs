using UnityEngine;

public class zombie : MonoBehaviour {
	public float velocidad = 1f;
	public int vida = 3;

	// El zombi del vecino espera desactivado hasta que se abre su puerta (abrepuerta).
	public void Reactivacion(){
		enabled = true;
	}

	// Update is called once per frame
	void Update () {
		GameObject jugador = GameObject.FindWithTag ("Player");
		if (jugador) {
			transform.position = Vector3.MoveTowards (transform.position, jugador.transform.position, velocidad * Time.deltaTime);
		}
	}

	// armaplayer quita 1 por golpe; a 0 el enemigo desaparece.
	public void TakeDamage(int dano){
		vida -= dano;
		if (vida <= 0) {
			Destroy (gameObject);
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour {

	public Transform ForegroundSprite;
	public Color MaxHealthColor = new Color(255/255f, 63/255f, 63/255f);
	public Color MinHealthColor = new Color(64/255f, 137/255f, 255/255f);
	/// <summary>
	/// Static, so every bar shares one value, and Start resets it to 100.
	/// </summary>
	public static float Vida;
	// Use this for initialization
	void Start () {
		Vida=100;
	}
	
	// Update is called once per frame
	public void Update () {
		// Update the health bar's scale.
		// A health value of 50% will mean a scale of 0.5, while a value of 70% will give 0.7


		float v = Vida / 100;
		ForegroundSprite.localScale = new Vector3(v, 1, 1);


	}
}

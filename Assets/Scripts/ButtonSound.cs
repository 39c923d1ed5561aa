/*
 * Plays beep once via this object's AudioSource on each Button click.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonSound : MonoBehaviour {
	public AudioClip beep;

	// Use this for initialization
	void Start () 
	{
		GetComponent<Button>().onClick.AddListener(OnClick);
	}

	void OnClick() 
	{
		// Needs an AudioSource here too; only Button is required.
		GetComponent<AudioSource>().PlayOneShot(beep);
	}
}

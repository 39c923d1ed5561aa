using System.Xml.Serialization;
using UnityEngine;

public class armaplayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

	void OnTriggerEnter(Collider  other) {
		if (other.gameObject.tag == "Enemy") {
			Debug.Log (other.gameObject.name);
			// Every Enemy-tagged trigger entry deals 1 damage, and targets without TakeDamage are
			// silently ignored.
			other.gameObject.SendMessage ("TakeDamage", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Moves the phone model opposite to the main camera's local motion, and Luz toggles its light.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityStandardAssets.Utility;

public class manotel : MonoBehaviour {
	 private Vector3 originalpos;
	public Light lu;
	// Use this for initialization

	public CurveControlledBob m_HeadBob = new CurveControlledBob ();

	public void Luz(){
		lu.enabled = !lu.enabled;

	}

	void Start () {
		originalpos		= transform.localPosition;

		m_HeadBob.Setup (Camera.main, 2.0f);

	}
	
	// Update is called once per frame
	void Update () {

		Vector3 	h		= transform.localPosition;
		//movimiento del telefono 
		h.x			= originalpos.x - Camera.main.transform.localPosition.x * 60.0f;
		// The factors amplify small camera offsets: a camera local y of 0.01 moves the phone 1
		// unit below originalpos.
		h.y			= originalpos.y - Camera.main.transform.localPosition.y * 100.0f;

		transform.localPosition 	= h;

	}
}

/*
 * Opens the door with its Animation when an object tagged "vecino" enters the trigger, or when
 * "Player" enters and no LLave is assigned, and closes it when "vecino" leaves. The door's own
 * "puerta" tag selects the interior clip names. InOpened blocks reopening, and only a "vecino"
 * exit clears it.
 */
using System.Xml.Serialization;
using UnityEngine;

public class DoorOpening : MonoBehaviour {
 	bool InOpened;
				
	public GameObject LLave, VentanaLLave;
	void OnTriggerEnter(Collider other){
		
				Debug.Log(other.gameObject.tag);
				if(other.gameObject.tag == "vecino" && !InOpened)
					{
						InOpened = true;
					if(gameObject.tag == "puerta")
						{
							GetComponent<Animation>().Play("OpenInteriorDoor");
						}
					else
						{
							GetComponent<Animation>().Play("Open");
						}
					}

		if(other.gameObject.tag == "Player" && !InOpened)
		{
			// With LLave assigned, the player cannot open the door and instead sees the
			// VentanaLLave panel, if that is set.
			if(LLave== null)
			{
				InOpened = true;
				if(gameObject.tag == "puerta")
				{
					GetComponent<Animation>().Play("OpenInteriorDoor");
				}
				else
				{
					GetComponent<Animation>().Play("Open");
				}
			}

			else if(VentanaLLave)
				{
					VentanaLLave.GetComponent<CPanel>().Muestra(true);
				}	
		}
		
		
	}
	
	void OnTriggerExit(Collider other){
	
				if(other.gameObject.tag == "vecino")
					{
					InOpened = false;
					if(gameObject.tag == "puerta")
						{
							GetComponent<Animation>().Play("CloseInteriorDoor");
						}
					else
						{
							GetComponent<Animation>().Play("Close");
						}
					}
		
		
	}
}

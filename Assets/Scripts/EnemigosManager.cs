using UnityEngine;

public class EnemigosManager : MonoBehaviour {

	public GameObject enemy;                // The enemy prefab to be spawned.
	public float spawnTime = 3f;            // How long between each spawn.
	public Transform[] spawnPoints;         // An array of the spawn points this enemy can spawn from.

	// Use this for initialization
	void Start () {
		// First spawn comes after spawnTime seconds, then every spawnTime; the name must match
		// Spawn.
		InvokeRepeating ("Spawn", spawnTime, spawnTime);
	}


	/// <summary>
	/// Nothing spawns when no enemy prefab is assigned.
	/// </summary>
	void Spawn ()
	{
		// Find a random index between zero and one less than the number of spawn points.
		int spawnPointIndex = Random.Range (0, spawnPoints.Length);

		// Create an instance of the enemy prefab at the randomly selected spawn point's position and rotation.
		if(enemy)Instantiate (enemy, spawnPoints [spawnPointIndex].position, spawnPoints [spawnPointIndex].rotation);
	}
}

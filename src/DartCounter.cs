/*
 * Keeps a static registry of live darts, capped at 75, in which the first numDartsNow slots of
 * allDarts are filled. IncreaseDart spawns and registers a dart, and PickUpDart unregisters and
 * destroys one.
 */
using UnityEngine;

[System.Serializable]
public class DartCounter : MonoBehaviour
{
	public const int TOTAL_DARTS = 75;
	public static int numDartsNow;

	public static GameObject[] allDarts;


	// Use this for initialization
	void Start ()
	{
		allDarts = new GameObject[TOTAL_DARTS];
		numDartsNow = 0;
	}

	//take the prefab, offset it, 
	public static bool IncreaseDart (GameObject dartPrefab, float offsetX, float offsetY, float offsetZ, float speed, GameObject shootEnd, GameObject self)
	{
		// Returns false without spawning when every slot is taken; the new dart moves along
		// shootEnd's forward direction at speed units per second.
		if (numDartsNow < TOTAL_DARTS) {

			GameObject newDart;

			newDart = Instantiate (dartPrefab, new Vector3 (shootEnd.transform.position.x + offsetX,
				                                   shootEnd.transform.position.y + offsetY,
				                                   shootEnd.transform.position.z + offsetZ), dartPrefab.transform.rotation);

			newDart.GetComponent<Rigidbody> ().velocity = shootEnd.transform.forward.normalized * speed;	

			allDarts [numDartsNow] = newDart;
			numDartsNow++;

			return true;			
		}
		return false;

	}

	public static void PickUpDart (GameObject thisDart)
	{
		GameObject[] tempDarts = new GameObject[numDartsNow];
		int place = System.Array.IndexOf (allDarts, thisDart);

		// Copies every other dart into a packed buffer. Removing B from [A, B, C] gives place 1,
		// so A stays at 0 and C moves to 1, and the freed slot 2 is then set to null.
		for (int i = 0; i < numDartsNow; i++) {
			if (place == i) {
				continue;
			} else if (place >= 0 && i > place) {
				tempDarts [i - 1] = allDarts [i];
			} else {
				tempDarts [i] = allDarts [i];

			}
		}
		if (numDartsNow <= 0) {
			Debug.Log ("Errol");
		}

		numDartsNow--;
		for (int i = 0; i < numDartsNow; i++) {
			allDarts [i] = tempDarts [i];
		}
		allDarts [numDartsNow] = null;

		Destroy (thisDart);


	}

	// Update is called once per frame
	void Update ()
	{
		
	}

}

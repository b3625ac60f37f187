/*
 * A thrown dart that can hit one player, then stays in the scene until a player with a Shoot
 * component touches it and takes it back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dart : MonoBehaviour
{
	private float timeSec = 0f;
	public float lifeTime = 2f;
	public bool canHurt = true;

	private static GameObject counter;

	public bool onGround;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	void Awake ()
	{
		counter = GameObject.Find ("WorldController");
	}

	// Update is called once per frame
	void Update ()
	{
		timeSec += Time.deltaTime;
		if (timeSec >= lifeTime) {
			canHurt = false;
		}
	}

	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "Ground") {
			canHurt = false;
		}

		if (canHurt) {
			if (other.gameObject.GetComponent<Health> ()) {
				other.gameObject.GetComponent<Health> ().HitPlayer ();
			} else if (other.gameObject.GetComponentInParent<Health> ()) {
				other.gameObject.GetComponentInParent<Health> ().HitPlayer ();
			}
			// Any armed contact disarms the dart, whether or not a Health was found, so each dart
			// deals at most one hit.
			canHurt = false;
		} else {
			if (other.gameObject.GetComponentInParent<Shoot> ()) {			
				DartCounter.PickUpDart (this.gameObject);
				other.gameObject.GetComponentInParent<Shoot> ().numberDarts++;
			}
		}



	}

}

using UnityEngine;
using System;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Fires darts on this player's fire button, limited by a cooldown and this player's own dart
/// count.
/// </summary>
public class Shoot : MonoBehaviour
{

	private float timerShot = 0f;

	public GameObject dart;
	public GameObject shootEnd;
	private String selfTag;

	private static GameObject counter;
	private static DartCounter counterScript;

	public int numberDarts = 0;

	public AudioClip shootSound;
	private AudioSource audioSource;

	public float waitForShot = 1f;
	public int speed = 40;
	public float offset = 1f;
	string gunButton = string.Empty;

	// Use this for initialization

	void Awake ()
	{
		audioSource = GetComponent<AudioSource> ();
		counter = GameObject.Find ("WorldController");
		counterScript = counter.GetComponent<DartCounter> ();

		// Each player gets an equal share of the supply minus one: 75 / 4 - 1 = 17, and 75 / 2 - 1
		// = 36.
		numberDarts = DartCounter.TOTAL_DARTS / CameraController.NumPlyrs - 1;

	}

	void Start ()
	{
		selfTag = this.gameObject.tag;

		// The tag picks which input button this player uses; an unknown tag leaves the button name
		// empty.
		switch (selfTag) {
		case "Player":
			gunButton = "Fire1";
			break;

		case "Player2":
			gunButton = "Fire2";
			break;
		case "Player3":
			gunButton = "Fire3";
			break;
		case "Player4":
			gunButton = "Fire4";
			break;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{


		// The timer starts at 0, so the first shot can only be fired after waitForShot seconds.
		if (CrossPlatformInputManager.GetButton (gunButton) && timerShot >= waitForShot && numberDarts > 0) {
			print ("shoot key was pressed");

			ShootDart ();
			timerShot = 0f;

			audioSource.clip = shootSound;
			audioSource.Play ();

		}

		timerShot += Time.deltaTime;
	}

	public void ShootDart ()
	{
		if (shootEnd != null) {
			DartCounter.IncreaseDart (dart, 0, 0, 0, speed, shootEnd, this.gameObject);
		} else {
			// With no shootEnd set, the dart spawns offset units ahead of this object, so that it
			// does not start inside the thrower's own collider, and flies along its forward direction.
			Vector3 ahead = transform.forward * offset;
			DartCounter.IncreaseDart (dart, ahead.x, ahead.y, ahead.z, speed, this.gameObject, this.gameObject);

		}

		// The count goes down even when IncreaseDart returns false because the shared limit has
		// been reached.
		numberDarts--;

	}
}

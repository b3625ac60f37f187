/*
 * Counts a player's remaining hits and takes the player out of play when none are left.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Health : MonoBehaviour
{

	private GameObject controller;

	public int plyrHealth = 3;

	// Use this for initialization
	void Start ()
	{
		controller = GameObject.Find ("WorldController");
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void HitPlayer ()
	{
		plyrHealth--;
		// The hit that takes health below zero removes the player, so 3 allows four hits. The tag
		// picks which camera flag to clear, and DisableCameras then switches that camera off.
		if (plyrHealth < 0) {
			Debug.Log ("less than 0");
			gameObject.SetActive (false);
			if (gameObject.tag == "Player") {
				controller.GetComponent<CameraController> ().Plyr1Enabled = false;
			} else if (gameObject.tag == "Player2") {
				controller.GetComponent<CameraController> ().Plyr2Enabled = false;
			} else if (gameObject.tag == "Player3") {
				controller.GetComponent<CameraController> ().Plyr3Enabled = false;
			} else if (gameObject.tag == "Player4") {
				controller.GetComponent<CameraController> ().Plyr4Enabled = false;
			}

			controller.GetComponent<CameraController> ().DisableCameras ();
		}

	}


}

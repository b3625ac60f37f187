/*
 * Shows the health and dart count of the player above this camera in a UI Text, and refreshes it
 * each frame until CameraController clears drawSelf.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CameraGUI : MonoBehaviour
{
	private Health health;
	private Shoot shoot;
	private Rect displayHealth;
	private bool isCalc;

	public GameObject healthText;
	private Text text;

	public bool drawSelf = true;

	// Use this for initialization
	void Start ()
	{
		health = GetComponentInParent<Health> ();
		shoot = GetComponentInParent<Shoot> ();

		Vector2 convertPoint;
		convertPoint = GUIUtility.ScreenToGUIPoint (new Vector2 (GetComponent<Camera> ().pixelRect.position.x, GetComponent<Camera> ().pixelRect.position.y));
		displayHealth = new Rect (convertPoint.x + 20, convertPoint.y + 20, 100, 30);

		text = healthText.GetComponent<Text> ();
	}
	
	void OnGUI ()
	{

	}

	void Update ()
	{
		// Health is shown one higher than plyrHealth because Health removes the player only below
		// zero: at 3 the text reads 4.
		if (drawSelf)
			text.text = "Health: " + (health.plyrHealth + 1) + "\nDarts: " + (shoot.numberDarts);
	}
}

/*
 * Splits the screen among up to four player cameras and switches cameras off as players drop out.
 * Start and ChangePlayers read the shared player count, give each camera a viewport rect and set
 * one enabled flag per player, then DisableCameras copies those flags onto the Camera components.
 * Health clears a flag when its player dies, and Update later collapses that camera's rect and
 * stops its CameraGUI from refreshing.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	/// <summary>
	/// Each of these objects needs a Camera and, for Update, a CameraGUI among its children; both
	/// are looked up on every use.
	/// </summary>
	public GameObject Plyr1Cam;
	public GameObject Plyr2Cam;
	public GameObject Plyr3Cam;
	public GameObject Plyr4Cam;

	public bool Plyr1Enabled;
	public bool Plyr2Enabled;
	public bool Plyr3Enabled;
	public bool Plyr4Enabled;

	/// <summary>
	/// Latches that keep Update from collapsing a camera's rect and hiding its GUI more than once;
	/// nothing here sets them back to false.
	/// </summary>
	private bool Cam1Disabled = false;
	private bool Cam2Disabled = false;
	private bool Cam3Disabled = false;
	private bool Cam4Disabled = false;

	/// <summary>
	/// Static and shared, and read by Shoot in Awake to split the dart supply: with 4 players each
	/// starts with 75 / 4 - 1 = 17 darts.
	/// </summary>
	public static int NumPlyrs = 4;



	// Use this for initialization
	void Start ()
	{
		// Only the upper bound is clamped; zero, negative values and 1 all reach the final else
		// and give one full-screen view.
		if (NumPlyrs > 4)
			NumPlyrs = 4;

		// Rects are viewport fractions measured from the bottom-left corner, so four players get
		// quadrants, with player 1 at top-left (x 0, y 0.5) and player 4 at bottom-right.
		if (NumPlyrs == 4) {
			Plyr1Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0.5f, 0.5f, 0.5f);
			Plyr2Cam.GetComponentInChildren<Camera> ().rect = new Rect (0.5f, 0.5f, 0.5f, 0.5f);
			Plyr3Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 0.5f, 0.5f);
			Plyr4Cam.GetComponentInChildren<Camera> ().rect = new Rect (0.5f, 0, 0.5f, 0.5f);

			this.Plyr1Enabled = true;
			this.Plyr2Enabled = true;
			this.Plyr3Enabled = true;
			this.Plyr4Enabled = true;
		} else if (NumPlyrs == 3) {
			Plyr1Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0.5f, 0.5f, 0.5f);
			Plyr2Cam.GetComponentInChildren<Camera> ().rect = new Rect (0.5f, 0.5f, 0.5f, 0.5f);
			Plyr3Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 0.5f, 0.5f);
			Plyr4Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 0, 0);

			this.Plyr1Enabled = true;
			this.Plyr2Enabled = true;
			this.Plyr3Enabled = true;
			this.Plyr4Enabled = false;
		} else if (NumPlyrs == 2) {
			// Two players split the screen side by side: the left half is x 0, width 0.5, full
			// height, and the right half starts at x 0.5.
			Plyr1Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 0.5f, 1);
			Plyr2Cam.GetComponentInChildren<Camera> ().rect = new Rect (0.5f, 0, 0.5f, 1);
			Plyr3Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 0, 0);
			Plyr4Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 0, 0);

			this.Plyr1Enabled = true;
			this.Plyr2Enabled = true;
			this.Plyr3Enabled = false;
			this.Plyr4Enabled = false;
		} else {
			Plyr1Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 1, 1);
			Plyr2Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 0, 0);
			Plyr3Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 0, 0);
			Plyr4Cam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 0, 0);

			this.Plyr1Enabled = true;
			this.Plyr2Enabled = false;
			this.Plyr3Enabled = false;
			this.Plyr4Enabled = false;
		}

		DisableCameras ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The true argument also finds components on inactive children, which matters here because
		// Health deactivates its own object on death and CameraGUI finds Health in its parents.
		if (!Plyr1Enabled && !Cam1Disabled) {
			Plyr1Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);
			Plyr1Cam.GetComponentInChildren<CameraGUI> (true).drawSelf = false;
			Cam1Disabled = true;
		}
		if (!Plyr2Enabled && !Cam2Disabled) {
			Plyr2Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);
			Plyr2Cam.GetComponentInChildren<CameraGUI> (true).drawSelf = false;
			Cam2Disabled = true;
		}
		if (!Plyr3Enabled && !Cam3Disabled) {
			Plyr3Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);
			Plyr3Cam.GetComponentInChildren<CameraGUI> (true).drawSelf = false;
			Cam3Disabled = true;
		}
		if (!Plyr4Enabled && !Cam4Disabled) {
			Plyr4Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);	
			Plyr4Cam.GetComponentInChildren<CameraGUI> (true).drawSelf = false;
			Cam4Disabled = true;
		}
	}

	/// <summary>
	/// Lays out the views again for a new player count, clamped above 4 and stored in the shared
	/// NumPlyrs; unlike Start, it leaves Plyr1Enabled unchanged.
	/// </summary>
	public void ChangePlayers (int numPlayers)
	{
		if (numPlayers > 4)
			numPlayers = 4;
		
		NumPlyrs = numPlayers;
		if (NumPlyrs == 4) {
			Plyr1Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0.5f, 0.5f, 0.5f);
			Plyr2Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0.5f, 0.5f, 0.5f, 0.5f);
			Plyr3Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0.5f, 0.5f);
			Plyr4Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0.5f, 0, 0.5f, 0.5f);

			this.Plyr2Enabled = true;
			this.Plyr3Enabled = true;
			this.Plyr4Enabled = true;
		} else if (NumPlyrs == 3) {
			Plyr1Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0.5f, 0.5f, 0.5f);
			Plyr2Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0.5f, 0.5f, 0.5f, 0.5f);
			Plyr3Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0.5f, 0.5f);
			Plyr4Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);

			this.Plyr2Enabled = true;
			this.Plyr3Enabled = true;
			this.Plyr4Enabled = false;
		} else if (NumPlyrs == 2) {
			Plyr1Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0.5f, 1);
			Plyr2Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0.5f, 0, 0.5f, 1);
			Plyr3Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);
			Plyr4Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);

			this.Plyr2Enabled = true;
			this.Plyr3Enabled = false;
			this.Plyr4Enabled = false;
		} else {
			Plyr1Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 1, 1);
			Plyr2Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);
			Plyr3Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);
			Plyr4Cam.GetComponentInChildren<Camera> (true).rect = new Rect (0, 0, 0, 0);

			this.Plyr2Enabled = false;
			this.Plyr3Enabled = false;
			this.Plyr4Enabled = false;
		}

		DisableCameras ();
	}

	/// <summary>
	/// Sets each Camera's enabled to its player's flag, so this turns cameras back on as well as
	/// off.
	/// </summary>
	public void DisableCameras ()
	{
		Plyr1Cam.GetComponentInChildren<Camera> (true).enabled = Plyr1Enabled;
		Plyr2Cam.GetComponentInChildren<Camera> (true).enabled = Plyr2Enabled;
		
		Plyr3Cam.GetComponentInChildren<Camera> (true).enabled = Plyr3Enabled;
		Plyr4Cam.GetComponentInChildren<Camera> (true).enabled = Plyr4Enabled;
	}

}

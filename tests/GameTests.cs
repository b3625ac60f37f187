/*
 * Drives the arena through Arena's Load, Wait, Fire and Touch, then checks camera layouts, dart
 * counts, health and the health text. Each test starts with Arena.Load, which clears the scene and
 * the started set, so no test relies on objects left by another. The helpers take 1-based player
 * numbers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests run one after another: the scripts keep static state.
public class GameTests
{
	/// <summary>
	/// Players 1 and 2 share the top half (y 0.5) and players 3 and 4 the bottom; five players also
	/// give this layout.
	/// </summary>
	const string Quarters = "on 0 0.5 0.5 0.5|on 0.5 0.5 0.5 0.5|on 0 0 0.5 0.5|on 0.5 0 0.5 0.5";
	const string Single = "on 0 0 1 1|off 0 0 0 0|off 0 0 0 0|off 0 0 0 0";

	/// <summary>
	/// Player (1) is Arena.players [0].
	/// </summary>
	static GameObject Player (int n) => Arena.players [n - 1];

	/// <summary>
	/// includeInactive is true so that a defeated, deactivated player's text can still be read.
	/// </summary>
	static string Text (int n) => Player (n).GetComponentInChildren<CameraGUI> (true).healthText.GetComponent<Text> ().text;

	/// <summary>
	/// Each camera is rendered as "on|off x y width height", joined by "|", one entry for each of
	/// the four players.
	/// </summary>
	static string Layout () => string.Join ("|", Arena.players.Select (p => p.GetComponentInChildren<Camera> (true)).Select (c =>
		$"{(c.enabled ? "on" : "off")} {c.rect.x} {c.rect.y} {c.rect.width} {c.rect.height}"));

	[Theory]
	[InlineData (5, Quarters)]
	[InlineData (3, "on 0 0.5 0.5 0.5|on 0.5 0.5 0.5 0.5|on 0 0 0.5 0.5|off 0 0 0 0")]
	[InlineData (2, "on 0 0 0.5 1|on 0.5 0 0.5 1|off 0 0 0 0|off 0 0 0 0")]
	[InlineData (1, Single)]
	public void SplitScreenAtStartFollowsPlayerCount (int players, string layout)
	{
		Arena.Load (players);
		Assert.Equal (layout, Layout ());
	}

	[Fact]
	public void ChangingPlayersInPlayRedoesLayoutAndCameras ()
	{
		Arena.Load (2);
		Arena.cameras.ChangePlayers (5);
		Assert.Equal (Quarters, Layout ());
		Arena.cameras.ChangePlayers (0);
		Assert.Equal (Single, Layout ());
	}

	[Fact]
	public void FireThrowsOneDartAfterCooldownWhileDartsLast ()
	{
		Arena.Load (3);
		Shoot shoot = Player (1).GetComponent<Shoot> ();
		Assert.Equal (24, shoot.numberDarts);
		Arena.Fire (1);
		Assert.Equal (0, DartCounter.numDartsNow);

		// After a one-second wait, two Fires one frame apart throw one dart, so 24 drops to 23.
		Arena.Wait (1);
		Arena.Fire (1);
		Arena.Fire (1);
		Assert.Equal (23, shoot.numberDarts);
		Assert.Equal (1, DartCounter.numDartsNow);
		Assert.Equal (shoot.shootEnd.transform.position, DartCounter.allDarts [0].transform.position);

		// With no darts left, Fire throws nothing and the count stays 1.
		shoot.numberDarts = 0;
		Arena.Wait (1);
		Arena.Fire (1);
		Assert.Equal (1, DartCounter.numDartsNow);

		Arena.Load (3);
		Assert.Equal (0, DartCounter.numDartsNow);
	}

	[Theory]
	[InlineData (0, false, 2)]
	[InlineData (0, true, 3)]
	[InlineData (2.5f, false, 3)]
	public void DartHurtsOnlyInFlight (float flight, bool groundFirst, int health)
	{
		// A dart hurts only if it hits straight away; touching the ground first, or 2.5 seconds of
		// flight, leaves health at 3.
		Arena.Load (2);
		Arena.Wait (1);
		Arena.Fire (1);
		Arena.Wait (flight);
		if (groundFirst)
			Arena.Touch (1, Arena.ground);
		Arena.Touch (1, Player (2));
		Assert.Equal (health, Player (2).GetComponent<Health> ().plyrHealth);
	}

	[Fact]
	public void SpentDartIsPickedUpAndTheRestCloseUp ()
	{
		Arena.Load (4);
		Arena.Wait (1);
		Arena.Fire (1);
		Arena.Fire (2);
		Arena.Fire (3);
		GameObject[] darts = DartCounter.allDarts.Take (3).ToArray ();
		// The first touch picks up dart 2 and shifts dart 3 into its slot, so the second Touch (2)
		// is a different dart.
		Arena.Touch (2, Player (4));
		Arena.Touch (2, Player (4));
		Assert.Equal (2, Player (4).GetComponent<Health> ().plyrHealth);
		Assert.Equal (18, Player (4).GetComponent<Shoot> ().numberDarts);
		Assert.Equal (2, DartCounter.numDartsNow);
		Assert.Equal (new [] { darts [0], darts [2], null }, DartCounter.allDarts.Take (3));
	}

	[Fact]
	public void FourthHitDefeatsThePlayer ()
	{
		Arena.Load (2);
		for (int hit = 1; hit <= 4; hit++) {
			Arena.Wait (1);
			Arena.Fire (1);
			Arena.Touch (hit, Player (2));
		}
		Assert.False (Player (2).activeSelf);
		Assert.Equal ("on 0 0 0.5 1|off 0 0 0 0|off 0 0 0 0|off 0 0 0 0", Layout ());
		Assert.Equal ("Health: 1\nDarts: 36", Text (2));
		Arena.Wait (1);
		Arena.cameras.ChangePlayers (1);
		Assert.Equal (Single, Layout ());
	}

	[Fact]
	public void TextShowsHealthAndDarts ()
	{
		Arena.Load (3);
		Assert.Equal ("Health: 4\nDarts: 24", Text (1));
		// A fourth player not in play keeps empty text.
		Assert.Equal ("", Text (4));
	}
}

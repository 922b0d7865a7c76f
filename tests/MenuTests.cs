// Jobs 1 to 8 of JOBS.md: the splash, the main menu, its dialogs and rate popup, and the pause panel.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each fact loads the splash (0), the menu (1) or a baking scene, then checks timing, links,
/// dialogs, sound settings, the rate popup and the pause panel through the output, PlayerPrefs and
/// the loaded level.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void Splash_TurnsSoundOnOpensTheMenuAfterTwoSecondsAndKeepsTheMusic ()
	{
		Engine.Load (0);
		// At 1.9 s the splash has already set "sounds" to 1 but has not loaded; by 2.1 s the menu
		// is loaded.
		Do ("wait 1.9");
		Assert.Equal (1, PlayerPrefs.GetInt ("sounds"));
		Assert.Equal (0, Application.loadedLevel);
		Do ("wait 0.2");
		Assert.Equal (1, Application.loadedLevel);
		Do ("wait 4", "click Play", "wait 0.6");
		Assert.Equal (2, Application.loadedLevel);
		// The music still plays after two loads, so its object outlives each load.
		Assert.True (Playing ("Music"));

		// The splash loads the scene that its field names.
		Engine.Load (0);
		// Set right after the load, before two seconds pass, the field decides which scene the
		// splash loads.
		Get ("SceneSwitch").GetComponent<SceneSwitch> ().scene = 3;
		Do ("wait 2.1");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void Menu_PiecesComeInOneAfterAnotherThenPulseAndBlink ()
	{
		Engine.Load (1);
		// At 1.3 s the cake is in place while the title is still above y 4 and the couple is off
		// to the left; by 3 s all three have settled.
		Do ("wait 1.3");
		Near (1.99f, -0.65f, At ("Cake"));
		Assert.True (At ("Title").y > 4 && At ("Couple").x < -7);
		Do ("wait 1.7");
		Near (-1.94f, -1.66f, At ("More"));
		Near (0.76f, 1.94f, At ("Title"));
		Near (-2.89f, -0.04f, At ("Couple"));
		Do ("wait 1");
		var play = new List<float> ();
		var title = new List<float> ();
		var couple = new HashSet<string> ();
		// Thirty samples 0.1 s apart cover three seconds: the play button and title scales each
		// swing below 0.92 and above 0.98, and the couple shows exactly two sprites.
		for (int i = 0; i < 30; i++) {
			Do ("wait 0.1");
			play.Add (Get ("Play").transform.localScale.x);
			title.Add (Get ("Title").transform.localScale.x);
			couple.Add (Sprite ("Couple"));
		}
		Assert.True (play.Min () < 0.92f && play.Max () > 0.98f);
		Assert.True (title.Min () < 0.92f && title.Max () > 0.98f);
		Assert.Equal (new [] { "Couple1", "Couple2" }, couple.OrderBy (s => s));
	}

	[Fact]
	public void Play_ClicksThenLoadsTheMixHalfASecondLater ()
	{
		Engine.Load (1);
		Do ("wait 4", "click Play");
		Assert.True (Playing ("Click_S"));
		Do ("wait 0.4");
		// At 0.4 s the menu is still loaded; by 0.55 s the Mix has loaded.
		Assert.Equal (1, Application.loadedLevel);
		Do ("wait 0.15");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void MoreAndPolicy_OpenTheirLinks ()
	{
		Engine.Load (1);
		Do ("wait 4", "click More", "wait 0.6", "click Policy", "wait 0.6");
		Assert.Contains ("open " + AdsIds.moreGames, output.ToString ());
		Assert.Contains ("open " + AdsIds.PrivacyPolicy, output.ToString ());
	}

	[Fact]
	public void Escape_InTheMenuQuits ()
	{
		Engine.Load (1);
		Do ("wait 1", "key Escape", "wait 1");
		// Quit sets Engine.quit and writes "quit" as the last output line.
		Assert.True (Engine.quit);
		Assert.EndsWith ("quit", output.ToString ().Trim ());
	}

	[Fact]
	public void Dialogs_DisableTheMenuWhileOpenAndActOnTheirButtons ()
	{
		Engine.Load (1);
		Do ("wait 4", "click Exit_Btn");
		Assert.True (Get ("Exit_Dialog").activeSelf);
		// The open dialog switches off Play's collider and both Rate_Btn's Button and its 2D
		// collider; Collider.Cast skips disabled colliders, so the Play click below loads nothing.
		Assert.False (Get ("Play").GetComponent<BoxCollider> ().enabled);
		Assert.False (Get ("Rate_Btn").GetComponent<Button> ().enabled);
		Assert.False (Get ("Rate_Btn").GetComponent<BoxCollider2D> ().enabled);
		Do ("click Play", "wait 1");
		Assert.Equal (1, Application.loadedLevel);
		Do ("click Exit_No");
		Assert.False (Get ("Exit_Dialog").activeSelf);
		Assert.True (Get ("Play").GetComponent<BoxCollider> ().enabled);
		Assert.True (Get ("Rate_Btn").GetComponent<Button> ().enabled);

		// Rate Yes stores RateUs 1 and opens the app's link.
		Do ("click Rate_Btn", "click Rate_Yes");
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.Contains ("open " + AdsIds.appId, output.ToString ());
		// Sound Off sets both the volume and "sounds" to 0.
		Do ("click Rate_No", "click Sound_Off");
		Assert.False (Get ("Rate_Dialog").activeSelf);
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("sounds"));

		// The menu's next Awake applies "sounds"; a value other than 0 or 1 leaves the volume.
		AudioListener.volume = 1;
		// With the volume reset to 1, loading the menu reads "sounds" 0 back into the volume,
		// while "sounds" 2 leaves 0.5 as it was.
		Engine.Load (1);
		Assert.Equal (0, AudioListener.volume);
		PlayerPrefs.SetInt ("sounds", 2);
		AudioListener.volume = 0.5f;
		Engine.Load (1);
		Assert.Equal (0.5f, AudioListener.volume);
		Do ("wait 4", "click Sound_On");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, PlayerPrefs.GetInt ("sounds"));

		Do ("click Exit_Btn", "click Exit_Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void RatePopup_ShowsOnTheThirdMenuStartThenEverySecondUntilRated ()
	{
		var shown = new List<int> ();
		// Over nine menu starts, the popup shows first on the third, and after No again on the
		// fifth; after Yes, RateUs is 1 and it does not show again by the ninth. No hides the
		// popup, and Yes leaves it active.
		for (int start = 1; start <= 9; start++) {
			Engine.Load (1);
			Do ("wait 0.1");
			if (Get ("Rater_Popup").activeSelf) {
				shown.Add (start);
				Do (shown.Count == 1 ? "click Rater_No" : "click Rater_Yes");
				Assert.Equal (shown.Count == 1, !Get ("Rater_Popup").activeSelf);
			}
		}
		Assert.Equal (new [] { 3, 5 }, shown);
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.Contains ("open " + AdsIds.appId, output.ToString ());
	}

	[Fact]
	public void PausePanel_EachActionHidesItOrSetsSoundOrOpensALink ()
	{
		Engine.Load (3);
		Do ("wait 0.1", "click Pause");
		Assert.True (Get ("Pause_Panel").activeSelf);
		// While paused, with time scale 0, the panel's delays still run, in real time.
		PlayerPrefs.SetInt ("pause", 1);
		Time.timeScale = 0;
		// With the time scale at 0, the panel hides between 0.1 and 0.3 s after Resume, then
		// clears "pause" and sets the time scale back to 1.
		Do ("click P_Resume", "wait 0.1");
		Assert.True (Get ("Pause_Panel").activeSelf);
		Do ("wait 0.2");
		Assert.False (Get ("Pause_Panel").activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("pause"));
		Assert.Equal (1, Time.timeScale);

		Do ("click Pause", "click P_SoundOff");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("sounds"));
		// Sound Off swaps which of the two sound buttons is shown, and Sound On swaps them back.
		Assert.True (Get ("P_SoundOn").activeSelf && !Get ("P_SoundOff").activeSelf);
		Do ("click P_SoundOn");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, PlayerPrefs.GetInt ("sounds"));
		Assert.True (!Get ("P_SoundOn").activeSelf && Get ("P_SoundOff").activeSelf);

		Time.timeScale = 0;
		Do ("click P_Rate", "click P_More", "wait 0.6");
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.Contains ("open " + AdsIds.appId, output.ToString ());
		Assert.Contains ("open " + AdsIds.moreGames, output.ToString ());
		// Game time starts again 0.2 s after the click, and the load comes 1 s of game time later.
		Do ("click P_Home", "wait 1.3");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Theory]
	[InlineData ("P_Home", 1)]
	[InlineData ("P_Back", 2)]
	[InlineData ("P_Restart", 3)]
	public void PausePanel_LoadsItsSceneOneSecondAfterTheClick (string button, int scene)
	{
		Engine.Load (3);
		Do ("wait 0.1", "click Pause");
		// Clearing the output leaves only the text written after the click.
		output.GetStringBuilder ().Clear ();
		// By 0.9 s the panel is gone but no load is logged; by 1.1 s the "load scene" line names
		// the button's scene.
		Do ("click " + button, "wait 0.9");
		Assert.False (Get ("Pause_Panel").activeSelf);
		Assert.DoesNotContain ("load scene", output.ToString ());
		Do ("wait 0.2");
		Assert.Contains ("load scene " + scene, output.ToString ());
	}
}

// Jobs 9 to 14 of JOBS.md: the six baking steps, each played to its end.
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact loads a baking scene by build index, drives it with Do's commands and checks
/// positions, scales, sprites and sounds, and that a Next click always loads the next index.
/// </summary>
public class BakingTests : Play
{
	[Fact]
	public void Mix_SevenItemsIntoTheBowlThenTheHeldMixerBringsNext ()
	{
		Engine.Load (2);
		Do ("wait 4");
		// Each of the seven items is dragged to the same point and given six seconds; PowderL's x
		// scale of 1 shows that the powder was poured.
		foreach (var item in new [] { "Powder", "Salt", "Sugar", "BBowl", "Milk", "Flour", "Egg1" })
			Do ("drag " + item + " 0.4 0", "wait 6");
		Assert.Equal (1, Get ("PowderL").transform.localScale.x);
		Near (2.95f, -0.38f, At ("Machine"));
		// Let go halfway through the clip: the mix pauses, and resumes where it stopped.
		Do ("drag Obj 0.4 0.15 1.5");
		// A speed of 0 makes the Animator's Tick return before it adds to played, so the clip
		// keeps its place and sends no end message yet.
		Assert.Equal (0, Get ("Mix").GetComponent<Animator> ().speed);
		Assert.False (Playing ("Mixing_S"));
		Assert.True (At ("Next").x > 6);
		// The second hold adds to the time kept from the first; once played reaches clipLength,
		// the end message is sent once and brings Next in from beyond x 6 to (4.01, 2.11).
		Do ("drag Obj 0.4 0.15 1.6", "wait 0.6");
		Near (4.01f, 2.11f, At ("Next"));
		Assert.True (Playing ("Clapping_S"));
		// The 0.6 s covers the half-second delay before the load that
		// Play_ClicksThenLoadsTheMixHalfASecondLater measures.
		Do ("click Next", "wait 0.6");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void Mix_AnItemLetGoOutsideTheBowlGoesBackAndPoursNothing ()
	{
		Engine.Load (2);
		Do ("wait 4", "drag Powder -2.5 1", "wait 5");
		// Let go outside the bowl, the powder returns to its start and PowderL stays at 0.
		Near (-2.88f, -1.675f, At ("Powder"));
		Assert.Equal (0, Get ("PowderL").transform.localScale.x);
		Assert.False (Get ("Particle_Powder").GetComponent<ParticleSystem> ().isPlaying);
	}

	[Fact]
	public void Fill_TheBagPoursWhilePressedAndThreeFullBowlsBringNext ()
	{
		Engine.Load (3);
		// A one-second press fills the layer only part way, and once the bag is released its
		// particles have stopped.
		Do ("wait 2", "drag Bag -0.164 0.4 1", "wait 1");
		Assert.InRange (Get ("Layer").transform.localScale.y, 0.2f, 0.4f);
		Assert.False (Get ("Particle_F").GetComponent<ParticleSystem> ().isPlaying);
		// Three presses of 4.5 s fill the three bowls; after that, Next comes in and the bag
		// leaves to x 7.
		for (int bowl = 0; bowl < 3; bowl++)
			Do ("drag Bag -0.164 0.4 4.5", "wait 2");
		Near (3.45f, 0, At ("Next"));
		Near (7, -1.213f, At ("Bag"));
		Do ("click Next", "wait 0.6");
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void Bake_DoorThreeBowlsAndOnBakeTheLayersThenNext ()
	{
		Engine.Load (4);
		// The door is opened first; each bowl is then dragged to the same point.
		Do ("wait 1", "click Dor", "wait 1.1");
		foreach (var bowl in new [] { "Bowl", "Bowl2", "Bowl3" })
			Do ("drag " + bowl + " 0 0.3", "wait 1.3");
		// Baking turns all three bakes to the Baked sprite within 6.1 s, and Next arrives 3.5 s
		// later.
		Do ("click On", "wait 6.1");
		Assert.All (new [] { "Bake1", "Bake2", "Bake3" }, bake => Assert.Equal ("Baked", Sprite (bake)));
		Do ("wait 3.5");
		Near (3.25f, 0.32f, At ("Next"));
		Do ("click Next", "wait 0.6");
		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void Bake_OnDoesNothingBeforeTheBowlsAreIn ()
	{
		Engine.Load (4);
		// Without bowls, On starts no timer and Bake1 keeps its first sprite.
		Do ("wait 1", "click On", "wait 2.5");
		Assert.False (Playing ("Timer"));
		Assert.Equal ("Bake1", Sprite ("Bake1"));
	}

	[Fact]
	public void Cream_SpreadsTheThreeLayersThenNext ()
	{
		Engine.Load (5);
		// Each rub crosses one band of y, lowest layer first; once all three are covered, the
		// cakes are hidden and the layers stop masking.
		Do ("wait 1.5", "rub -0.9 -1 1.1 -0.3", "wait 1.5", "rub -0.8 0 1.2 0.4", "wait 1.5", "rub -0.8 0.7 1.2 1.1", "wait 1");
		for (int i = 1; i < 4; i++) {
			Assert.False (Get ("Cake" + i).activeSelf);
			Assert.Equal (SpriteMaskInteraction.None, Get ("Layer" + i).GetComponent<SpriteRenderer> ().maskInteraction);
		}
		Near (4.09f, 2.41f, At ("Next"));
		Do ("click Next", "wait 0.6");
		Assert.Equal (6, Application.loadedLevel);
	}

	[Fact]
	public void Frost_PicksFrostTheCakesAndDecorateShowsThem ()
	{
		Engine.Load (6);
		// Rub i and pick i belong to cake i+1, and each rub is done twice.
		string[] rubs = { "rub 1.5 -0.95 3.5 -0.25", "rub 1.5 0.1 3.5 0.7", "rub 1.5 0.95 3.5 1.6" };
		int[] picks = { 2, 1, 2 };
		Do ("wait 1.5");
		for (int i = 0; i < 3; i++) {
			Do ("click Flavour" + picks [i], "wait 1", rubs [i], rubs [i], "wait 0.6");
			// For example, pick 2 on cake 1 gives the spoon BagSp2 and the cake Cake1Sp2.
			Assert.Equal ("BagSp" + picks [i], Sprite ("Spoon"));
			Assert.Equal ("Cake" + (i + 1) + "Sp" + picks [i], Sprite ("Cake" + (i + 1)));
			Do ("click Next", "wait 1.3");
		}
		Assert.Equal (7, Application.loadedLevel);
		// The picks are still on GameManager.Instance after the load, and Decorate shows Frosted
		// plus each pick.
		Assert.Equal (picks, new [] { GameManager.Instance.Cake1_Val, GameManager.Instance.Cake2_Val, GameManager.Instance.Cake3_Val });
		Assert.Equal (new [] { "Frosted2", "Frosted1", "Frosted2" }, new [] { Sprite ("Cake_1"), Sprite ("Cake_2"), Sprite ("Cake_3") });
	}

	[Fact]
	public void Frost_RubbingOutsideTheBoxDoesNothing ()
	{
		Engine.Load (6);
		// A rub outside the box leaves the spoon where it was and adds no mask.
		Do ("wait 1.5", "click Flavour1", "wait 1", "rub 4.8 -0.9 5.4 -0.3");
		Near (2.38f, 1.39f, At ("Spoon"));
		Assert.Equal (0, Get ("Masks").transform.childCount);
	}

	[Fact]
	public void Decorate_EachPieceReplacesTheLastThenThirtyBitesBringTheEndButtons ()
	{
		Decorate ();
		Do ("click Button11", "click Base_1", "wait 0.6", "click Base_2", "wait 0.6");
		// Base_2 replaces Base_1, and Instantiate adds "(Clone)" to the prefab's name.
		Assert.Equal ("BaseSp2(Clone)", Get ("Base").transform.GetChild (0).name);
		Do ("click Next", "wait 0.3", "click Button2", "click Stripe_1", "wait 0.6");
		Do ("click Next", "wait 0.3", "click Button3", "click Front_1", "wait 0.6");
		for (int tier = 2; tier < 4; tier++)
			Do ("click Next", "wait 0.3", "click Button2", "click Stripe_2", "wait 0.6", "click Button3", "click Front_2", "wait 0.6");
		Do ("click Next", "wait 0.3", "click Button4", "click Candle_1", "wait 0.6", "click Candle_2");
		Do ("click Button5", "click Cream_1", "wait 0.6", "click Cream_2", "wait 0.6");
		// Creams add up, two for two clicks, while each other holder keeps only its latest piece.
		Assert.Equal (14, Get ("Candle").transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder);
		Assert.Equal (0, Get ("Creams").transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder);
		foreach (var holder in new [] { "Base", "Line1", "Line2", "Line3", "Frnt1", "Frnt2", "Frnt3", "Candle" })
			Assert.Equal (1, Get (holder).transform.childCount);
		Assert.Equal ("CandleSp2(Clone)", Get ("Candle").transform.GetChild (0).name);
		Assert.Equal (2, Get ("Creams").transform.childCount);

		Do ("click Next", "wait 0.4");
		Eat ();
		Near (-2, 2.21f, At ("Replay"));
		Near (-0.59f, 2.21f, At ("Home"));
		Near (0.63f, 2.21f, At ("Rate"));
		Near (1.84f, 2.21f, At ("Eat_Again"));
		Do ("click Rate", "wait 0.6");
		// OpenURL writes "open " and the link to the output.
		Assert.Contains ("open " + AdsIds.appId, output.ToString ());
		Do ("click Eat_Again", "wait 0.4");
		// Eat Again clears the bites and sends Replay back to x -7 until thirty more bites bring
		// it in.
		Assert.Equal (0, Get ("Masks").transform.childCount);
		Near (-7, 2.21f, At ("Replay"));
		Eat ();
		Do ("click Home", "wait 0.6");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Decorate_ReplayStartsAgainFromTheMix ()
	{
		Decorate ();
		for (int step = 0; step < 6; step++)
			Get ("Scene6").SendMessage ("Click_Next");
		Eat ();
		Do ("click Replay", "wait 0.6");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void Decorate_AStripeBeforeTheFirstNextPlacesNothing ()
	{
		Decorate ();
		Get ("Scene6").GetComponent<Scene6> ().Change_Line (1);
		Do ("wait 1");
		Assert.Equal (0, Get ("Line1").transform.childCount);
	}

	[Theory]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	[InlineData (5)]
	[InlineData (6)]
	public void Escape_InABakingStepGoesBackOneScene (int scene)
	{
		Engine.Load (scene);
		Do ("wait 0.1");
		// A press held over several frames, across the load, still goes back only one scene.
		Engine.keys.Add (KeyCode.Escape);
		Do ("wait 0.1");
		Engine.keys.Clear ();
		// One scene back, for example from the Mix (2) to the menu (1), and unlike Escape in the
		// menu, no quit.
		Assert.Equal (scene - 1, Application.loadedLevel);
		Assert.False (Engine.quit);
	}

	/// <summary>Opens Decorate with the frosting picks that Frost leaves behind.</summary>
	static void Decorate ()
	{
		// The picks that Frost would leave are set before the load, so Decorate reads them.
		GameManager.Instance.Cake1_Val = 1;
		GameManager.Instance.Cake2_Val = 2;
		GameManager.Instance.Cake3_Val = 1;
		Engine.Load (7);
		Do ("wait 1");
	}

	/// <summary>Thirty taps on the cake, then time for the end buttons to come in.</summary>
	static void Eat ()
	{
		// Thirty taps at the origin, one bite each.
		for (int bite = 0; bite < 30; bite++)
			Do ("tap 0 0");
		Do ("wait 2");
	}
}

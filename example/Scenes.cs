// The example's scenes: the build list of ../shared/JOBS.md, each scene built in code with the
// objects, components, field values and wiring that its scripts expect. Engine scenes are not
// written as files, and the art is blank sprites that carry their object's name.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		Engine.AddScene ("Splash", Splash);
		Engine.AddScene ("Scene1", Menu);
		Engine.AddScene ("Mix", Mix);
		Engine.AddScene ("Fill", Fill);
		Engine.AddScene ("Bake", Bake);
		Engine.AddScene ("Cream", Cream);
		Engine.AddScene ("Frost", Frost);
		Engine.AddScene ("Decorate", Decorate);
	}

	static void Splash ()
	{
		Camera ();
		var change = new GameObject ("SceneSwitch").AddComponent<SceneSwitch> ();
		change.time = 2;
		change.scene = 1;
		var music = new GameObject ("Music");
		music.AddComponent<SoundController> ();
		var sound = music.AddComponent<AudioSource> ();
		sound.loop = sound.playOnAwake = true;
	}

	static void Menu ()
	{
		Camera ();
		Sounds ("Move_S", "Click_S");
		var menu = new GameObject ("Main_Menu").AddComponent<Main_Menu> ();
		menu.Cake = Art ("Cake", 8, -0.65f);
		menu.Title = Art ("Title", 0.76f, 5);
		menu.More = Button ("More", -1.94f, -5, menu.gameObject, "More1");
		menu.Play = Button ("Play", 0.3f, -1.9f, menu.gameObject, "Play1");
		menu.Play.transform.localScale = Vector3.zero;
		menu.Couple = Art ("Couple", -8, -0.04f);
		menu.Couple.AddComponent<Toggle_Sprite> ().spritesToToggle = Sprites ("Couple", 2);
		var policy = Button ("Policy", 4.9f, -2.7f, menu.gameObject, "Policy");

		var dialogs = new GameObject ("MainMenuButton");
		var buttons = dialogs.AddComponent<MainMenuButton> ();
		Set (buttons, "ExistPanel", Dialog ("Exit_Dialog", dialogs, "ExitApplication", "HideAllPanel"));
		Set (buttons, "RateUs", Dialog ("Rate_Dialog", dialogs, "GoingToStore", "HideAllPanel"));
		Set (buttons, "Buttons", new [] { menu.Play, menu.More, policy,
			UIButton ("Exit_Btn", -5, 2.7f, buttons.ExitPanelShow),
			UIButton ("Rate_Btn", -4, 2.7f, buttons.RateUsShow),
			UIButton ("Shop_Btn", -3, 2.7f, buttons.InAppBuyShow),
			Button ("Sound_Off", 4, 2.7f, dialogs, "Disable_Sound"),
			Button ("Sound_On", 5, 2.7f, dialogs, "Enable_Sound") });

		var rate = new GameObject ("Rater").AddComponent<RateUs> ();
		rate.oth = Dialog ("Rater_Popup", rate.gameObject, "GoingToStore", "HideAllPanel");
		rate.oth.transform.SetParent (rate.transform);
		rate.oth.transform.position = new Vector3 (0, 1.2f, -3);
	}

	/// <summary>A hidden dialog in front of the menu, with a yes and a no button.</summary>
	static GameObject Dialog (string name, GameObject target, string yes, string no)
	{
		var dialog = Art (name, 0, 0);
		dialog.transform.position = new Vector3 (0, 0, -2);
		Button (name.Split ('_') [0] + "_Yes", -1, 0, target, yes, dialog.transform);
		Button (name.Split ('_') [0] + "_No", 1, 0, target, no, dialog.transform);
		dialog.SetActive (false);
		return dialog;
	}

	/// <summary>The pause button and its hidden panel, the same in every baking scene.</summary>
	static void PausePanel ()
	{
		var panel = Art ("Pause_Panel", 0, 0);
		panel.transform.position = new Vector3 (0, 0, -8);
		var menu = panel.AddComponent<Paused_Menu> ();
		string[] actions = { "PanelOff", "Home_Fun", "Back_Fun", "Restart_Fun", "enable_sounds", "Disable_sounds", "GoingToStore", "More_Page" };
		string[] names = { "P_Resume", "P_Home", "P_Back", "P_Restart", "P_SoundOn", "P_SoundOff", "P_Rate", "P_More" };
		var buttons = names.Select ((n, i) => Button (n, i % 4 * 1.2f - 1.8f, i < 4 ? 0.6f : -0.6f, panel, actions [i], panel.transform)).ToArray ();
		Set (menu, "Buttons", buttons);
		Set (menu, "soundOn", buttons [4]);
		Set (menu, "soundOff", buttons [5]);
		Set (menu, "pauseBtn", UIButton ("Pause", -5.2f, 2.8f, () => panel.SetActive (true)));
		buttons [4].SetActive (false);
		panel.SetActive (false);
	}

	static void Mix ()
	{
		Camera ();
		PausePanel ();
		var scene = new GameObject ("Scene1").AddComponent<Scene1> ();
		scene.Powder = Item ("Powder", -8, -1.675f);
		scene.Salt = Item ("Salt", -8, -1.638f);
		scene.Sugar = Item ("Sugar", 8, -1.82f);
		scene.Egg1 = Item ("Egg1", 0, 0.6f, Art ("EBowl", 8, -1.21f).transform);
		scene.ButterB = Item ("BBowl", -8, -1.22f);
		scene.Milk = Item ("Milk", -8, -0.287f);
		scene.Flour = Item ("Flour", 8, -1.86f);
		scene.EggSp = new Sprite ("EggSp");
		scene.Machine = Art ("Machine", 9, -0.38f);
		scene.Machine.AddComponent<Animator> ();
		Art ("Obj", -1.2f, 1, scene.Machine.transform, 0.5f).AddComponent<Drag> ();
		for (int i = 1; i < 4; i++) {
			Art ("B" + i, 0, 0, scene.ButterB.transform);
			Art ("B1" + i, 0.276f, -0.654f);
		}
		Art ("Y1", 2.38f, -0.6f, null, 0);
		Art ("Bowl_Mix", 0.4f, -0.6f);
		foreach (var layer in new [] { "PowderL", "SugarL", "SaltL", "MilkL", "EggL", "FlourL" })
			Art (layer, 0.4f, -0.6f, null, 0);
		foreach (var layer in new [] { "Ly1", "Ly2", "Ly3", "Item" })
			Art (layer, 0.4f, -0.6f);
		var mix = Art ("Mix", 0.4f, -0.6f);
		var clip = mix.AddComponent<Animator> ();
		clip.clipBool = "Play_Mix";
		clip.clipLength = 3;
		clip.clipEvent = "Call_Next";
		mix.AddComponent<Anim_Com> ();
		Art ("Ind", 0.4f, 1.5f);
		Button ("Next", 8, 2.11f, scene.gameObject, "Next_1");
		Particles ("Particle_Powder", "Particle_Sugar", "Particle_Salt", "Particle_Milk", "Particle_Flour", "Particle_1", "Particle_2");
		Sounds ("Item_S", "Powder_S", "Milk_S", "Egg_S", "Particle_S", "Click_S", "Mixing_S", "Machine_S", "Clapping_S", "Drag_Down", "Drag_Up");
	}

	/// <summary>An ingredient that is dragged into the bowl.</summary>
	static GameObject Item (string name, float x, float y, Transform parent = null)
	{
		var item = Art (name, x, y, parent, 0.5f);
		item.tag = "Items";
		item.AddComponent<Drag> ();
		return item;
	}

	static void Fill ()
	{
		Camera ();
		PausePanel ();
		var scene = new GameObject ("Scene2").AddComponent<Scene2> ();
		scene.Bag = Art ("Bag", 8, 0.841f);
		scene.Bag.AddComponent<Drag> ();
		Obj ("Particle_F", 0, -0.6f, scene.Bag.transform).AddComponent<ParticleSystem> ().collides = true;
		scene.Bowl = Art ("Bowl", -8, -1.213f);
		scene.Bowl.AddComponent<BoxCollider> ();
		scene.Bowl.AddComponent<Part_Col> ();
		Art ("Layer", 0, 0.1f, scene.Bowl.transform).transform.localScale = new Vector3 (0.93f, 0, 1);
		scene.Next = Button ("Next", 8, 0, scene.gameObject, "Next_1");
		Particles ("Particle_1");
		Sounds ("Powder_S", "Partilce_S", "Clapping_S", "Click_S");
	}

	static void Bake ()
	{
		Camera ();
		PausePanel ();
		var scene = new GameObject ("Scene3").AddComponent<Scene3> ();
		scene.Dor = Button ("Dor", -0.43f, 0.81f, scene.gameObject, "Click_Dor");
		scene.Dor.transform.localScale = new Vector3 (2, 1.5f, 1);
		scene.On = Button ("On", 4.5f, -1.5f, scene.gameObject, "Click_On");
		scene.On.GetComponent<tk2dButton> ().enabled = false;
		scene.Bowl = BakingBowl ("Bowl", 1);
		scene.Bowl2 = BakingBowl ("Bowl2", 2);
		scene.Bowl3 = BakingBowl ("Bowl3", 3);
		scene.Baked = new Sprite ("Baked");
		scene.Next = Button ("Next", 8, 0.32f, scene.gameObject, "Next_1");
		scene.Ind = Art ("Ind", -0.29f, 4);
		Sounds ("Click_S", "Click_S2", "Partilce_S", "Timer", "Clapping_S", "Down_S", "Up_S");
		Particles ("Particle_1");
	}

	static GameObject BakingBowl (string name, int n)
	{
		var bowl = Art (name, -8, -1.08f);
		bowl.tag = "Baking";
		bowl.AddComponent<Drag> ();
		Art ("Bake" + n, 0, 0, bowl.transform);
		return bowl;
	}

	static void Cream ()
	{
		Camera ();
		PausePanel ();
		var scene = new GameObject ("Scene4").AddComponent<Scene4> ();
		scene.Cake1 = Cake ("Cake1", 8, -0.66f);
		scene.Cake2 = Cake ("Cake2", 8, 0.19f);
		scene.Cake3 = Cake ("Cake3", 8, 0.9f);
		scene.Layer1 = Art ("Layer1", 0, 0, scene.Cake1.transform);
		scene.Layer2 = Art ("Layer2", 0, 0, scene.Cake2.transform);
		scene.Layer3 = Art ("Layer3", 0, 0, scene.Cake3.transform);
		foreach (var layer in new [] { scene.Layer1, scene.Layer2, scene.Layer3 })
			layer.GetComponent<SpriteRenderer> ().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
		scene.Mask = Prefab ("Mask");
		scene.Mask.AddComponent<BoxCollider> ();
		scene.Bowl = Art ("Bowl", -8, -1.31f);
		scene.Spoon = Art ("Spoon", -3.48f, -0.93f);
		scene.Spoon.AddComponent<Drag> ();
		scene.Next = Button ("Next", 8, 2.41f, scene.gameObject, "Next_1");
		Obj ("Masks", 0, 0);
		Particles ("Particle_1");
		Sounds ("Particle_S", "Click_S", "Clapping_S");
	}

	/// <summary>A cake that the pointer's ray meets before a mask or the spoon: its box is deep.</summary>
	static GameObject Cake (string name, float x, float y)
	{
		var cake = Art (name, x, y);
		cake.tag = "Cake";
		cake.AddComponent<BoxCollider> ().size = new Vector3 (2.4f, 0.8f, 10);
		return cake;
	}

	static void Frost ()
	{
		Camera ();
		PausePanel ();
		var scene = new GameObject ("Scene5").AddComponent<Scene5> ();
		scene.Cake1 = Cake ("Cake1", 8, -0.58f);
		scene.Cake2 = Cake ("Cake2", 8, 0.42f);
		scene.Cake3 = Cake ("Cake3", 8, 1.28f);
		scene.Layer1 = Art ("Layer1", 2.59f, -0.58f);
		scene.Layer2 = Art ("Layer2", 2.59f, 0.42f);
		scene.Layer3 = Art ("Layer3", 2.59f, 1.28f);
		scene.Mask = Prefab ("Mask");
		scene.Mask.AddComponent<BoxCollider> ();
		scene.Spoon = Art ("Spoon", 7.38f, 1.39f);
		scene.Next = Button ("Next", 7.21f, 2.17f, scene.gameObject, "Click_Next");
		scene.CakeSp = Sprites ("Cake1Sp", 2);
		scene.CakeSp2 = Sprites ("Cake2Sp", 2);
		scene.CakeSp3 = Sprites ("Cake3Sp", 2);
		scene.BagSp = Sprites ("BagSp", 2);
		UIButton ("Flavour1", -3, 0.5f, () => scene.Change_Sp (1));
		UIButton ("Flavour2", -3, -0.5f, () => scene.Change_Sp (2));
		Obj ("Masks", 0, 0);
		Sounds ("Click_S", "Click_S2", "Particle_S", "Clapping_S");
		Particles ("Particle_1");
	}

	static void Decorate ()
	{
		Camera ();
		PausePanel ();
		var scene = new GameObject ("Scene6").AddComponent<Scene6> ();
		scene.Cake1 = Art ("Cake_1", -8, -0.58f);
		scene.Cake2 = Art ("Cake_2", -8, 0.28f);
		scene.Cake3 = Art ("Cake_3", -8, 1.09f);
		scene.CakeSp = Sprites ("Frosted", 2);
		scene.BaseSp = Pieces ("BaseSp");
		scene.Lines = Pieces ("LineSp");
		scene.Fronts = Pieces ("FrontSp");
		scene.Candles = Pieces ("CandleSp");
		scene.Cream = Pieces ("CreamSp");
		scene.Eat_Mask = Prefab ("Bite");
		scene.BgSc = Art ("BgSc", 0, 0);
		scene.Bag = Art ("Bag", 4, -0.22f);
		scene.Panel = Art ("Panel", 4.8f, 0);
		scene.BFly = Art ("BFly", -4, 2);
		scene.Eat = Art ("Eat", 0, 5);
		scene.Next = Button ("Next", 9.87f, 2.17f, scene.gameObject, "Click_Next");
		scene.Replay = Button ("Replay", -7, 2.21f, scene.gameObject, "Click_Replay");
		scene.Home = Button ("Home", -0.5f, 6.21f, scene.gameObject, "Click_Home");
		scene.Rate = Button ("Rate", 0.63f, 6.21f, scene.gameObject, "Click_Rate");
		scene.Eat_Again = Button ("Eat_Again", 7.84f, 2.21f, scene.gameObject, "Eat_Again1");
		Action<int>[] place = { scene.Change_Base, scene.Change_Line, scene.Change_Front, scene.Create_Candle, scene.Click_Cream };
		string[] kinds = { "Base", "Stripe", "Front", "Candle", "Cream" };
		scene.Panels = kinds.Select ((kind, k) => {
			var panel = Obj (kind + "_Panel", 4.8f, 0);
			for (int n = 1; n < 3; n++) {
				int piece = n;
				UIButton (kind + "_" + n, 0, 1.5f - n, () => place [k] (piece), panel.transform);
			}
			panel.SetActive (false);
			return panel;
		}).ToArray ();
		for (int i = 1; i < 6; i++) {
			int tab = i;
			UIButton (i == 1 ? "Button11" : "Button" + i, -5, 2 - i * 0.8f, () => scene.Click_One (tab));
		}
		Art ("Base1", 0.16f, -5);
		foreach (var holder in new [] { "Base", "Line1", "Line2", "Line3", "Frnt1", "Frnt2", "Frnt3", "Candle", "Creams", "Masks" })
			Obj (holder, 0, 0);
		Sounds ("Move_S", "Click_S", "Click_S2", "Particle_S", "Particle_S2", "Clapping_S", "Eat_S");
		Particles ("Particle_1");
	}

	/// <summary>Two prefabs of one kind of decoration.</summary>
	static GameObject[] Pieces (string name) => new [] { Prefab (name + 1), Prefab (name + 2) };

	/// <summary>An orthographic camera at z = -10 that shows about x -5.7..5.7 and y -3.2..3.2.</summary>
	static void Camera ()
	{
		var cam = Obj ("Main Camera", 0, 0);
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<UnityEngine.Camera> ().orthographicSize = 3.2f;
	}

	static GameObject Obj (string name, float x, float y, Transform parent = null, float scale = 1)
	{
		var o = new GameObject (name);
		o.transform.SetParent (parent);
		o.transform.localPosition = new Vector3 (x, y, 0);
		o.transform.localScale = new Vector3 (scale, scale, 1);
		return o;
	}

	/// <summary>An object with a blank sprite that carries its name.</summary>
	static GameObject Art (string name, float x, float y, Transform parent = null, float scale = 1)
	{
		var o = Obj (name, x, y, parent, scale);
		o.AddComponent<SpriteRenderer> ().sprite = new Sprite (name);
		return o;
	}

	static GameObject Prefab (string name)
	{
		var o = Engine.Prefab (name);
		o.AddComponent<SpriteRenderer> ().sprite = new Sprite (name);
		return o;
	}

	static Sprite[] Sprites (string name, int count) => Enumerable.Range (1, count).Select (i => new Sprite (name + i)).ToArray ();

	static void Sounds (params string[] names)
	{
		foreach (var name in names)
			new GameObject (name).AddComponent<AudioSource> ();
	}

	static void Particles (params string[] names)
	{
		foreach (var name in names)
			new GameObject (name).AddComponent<ParticleSystem> ();
	}

	/// <summary>A 2D Toolkit button: a click on its collider sends message to target.</summary>
	static GameObject Button (string name, float x, float y, GameObject target, string message, Transform parent = null)
	{
		var button = Art (name, x, y, parent, 0.8f);
		button.AddComponent<BoxCollider> ();
		var tk = button.AddComponent<tk2dButton> ();
		tk.targetObject = target;
		tk.messageName = message;
		return button;
	}

	/// <summary>A UI button: a click on its 2D collider calls click.</summary>
	static GameObject UIButton (string name, float x, float y, Action click, Transform parent = null)
	{
		var button = Art (name, x, y, parent, 0.8f);
		button.AddComponent<BoxCollider2D> ();
		button.AddComponent<UnityEngine.UI.Button> ().onClick.AddListener (click);
		return button;
	}

	/// <summary>Sets a serialized field, public or not, as the engine does from a scene.</summary>
	static void Set (object script, string field, object value)
	{
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (script, value);
	}
}

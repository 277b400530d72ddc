// The start: does the Unity host's part for the game's scripts. It builds the three scenes as the
// scripts find them, with the inspector values a scene would hold, loads the advert scene and runs
// frames on the commands typed on standard input. No game rule is here.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load(Scenes.First);
		Scenes.Show();
		for (string line; (line = Console.ReadLine()) != null && Scenes.Do(line);) Scenes.Show();
	}
}

public static class Scenes
{
	public const string First = "advert";

	public static void Register()
	{
		Engine.scenes[First] = () =>
		{
			var ad = new GameObject("ADVERT").AddComponent<AdvertisementTest>();
			Button("SHOWADBUTTON", null, ad.SHOWADVERT);
			Button("SKIPBUTTON", null, ad.CLICKBUTTON);
		};
		Engine.scenes["titlefree"] = () => Button("PLAYBUTTON", null, new GameObject("TITLE").AddComponent<titlefree>().CLICKBUTTON);
		Engine.scenes["dozer1"] = Dozer1;
	}

	// Screen x = 400 + 100 * world x, y = 300 + 100 * world y.
	static void Dozer1()
	{
		var cam = Make("Main Camera", new Vector3(0, 0, -10));
		cam.AddComponent<Camera>();
		var global = cam.AddComponent<globalvars>();
		var audio = cam.AddComponent<audiomanager>();
		foreach (var clip in typeof(audiomanager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			clip.SetValue(audio, new AudioClip { name = clip.Name });
		cam.AddComponent<AudioSource>();
		cam.AddComponent<AudioListener>();
		cam.AddComponent<mainupdate>();
		Make("EventSystem").AddComponent<EventSystem>();
		Make("COINSTEXT").AddComponent<Text>();
		Make("BANKTEXT").AddComponent<Text>();
		var fps = Make("FPS");
		fps.AddComponent<Text>();
		fps.AddComponent<FPScounter>();
		var hud = Make("HUD").AddComponent<updateTEXT>();
		hud.pauseIMAGE = new Sprite { name = "pause" };
		hud.playIMAGE = new Sprite { name = "play" };
		hud.muteoffImage = new Sprite { name = "muteoff" };
		hud.muteonImage = new Sprite { name = "muteon" };
		Button("COLLECTBUTTON", null, hud.COLLECTTHEMONEY, "collect");
		Button("BUTTONPAUSE", null, hud.OPENCLOSEPAUSEMENU, hud.pauseIMAGE.name);
		var panel = Make("PAUSEPANEL").transform;
		foreach (var name in new[] { "TOTALCOINSTEXT", "TOTALCOINSLOSTTEXT", "TOTALSTARSTEXT", "HIGHESTCOLLECTTEXT" })
			Make(name, parent: panel).AddComponent<Text>();
		Button("MUTEBUTTON", panel, hud.MUTEONOFF, hud.muteoffImage.name);
		Button("RESETBUTTON", panel, hud.RESETHIGHESTCOLLECT);
		foreach (var link in typeof(globalvars).GetMethods().Where(m => m.Name.StartsWith("CLICK")))
			Button(link.Name, panel, () => link.Invoke(global, null));

		// Taps on HITBOX (pixels 200-600 across, 500-600 up) drop a coin from COIN4DEPOSIT; the
		// cabinet behind everything takes the other taps.
		Box(Make("CABINET", new Vector3(0, 0, 5)), new Vector3(8, 6, 1));
		Box(Make("HITBOX", new Vector3(0, 2.5f, -2)), new Vector3(4, 1, 0.1f));
		var top = Make("COIN4DEPOSIT", new Vector3(0, 2.5f, 0));
		top.AddComponent<Renderer>();
		var deposit = top.AddComponent<coindeposit>();
		deposit.yourObject = top.transform;
		deposit.coinPREFAB = Engine.Prefab("coin");
		deposit.coinPREFAB.AddComponent<Rigidbody>();
		Box(deposit.coinPREFAB, new Vector3(0.2f, 0.05f, 0.2f));
		deposit.coinPREFAB.AddComponent<coincontroller>();
		// A coin dropped at x 0.3 to 0.7 hits the peg; within |x| < 1 it falls through the win
		// trigger; beyond that it falls off a side.
		var peg = Make("PEG", new Vector3(0.5f, 1, 0));
		Box(peg, new Vector3(0.2f, 0.2f, 0.2f));
		peg.AddComponent<peghit>();
		var pusher = Make("PUSHER", new Vector3(0, 0.5f, 0.6f)).AddComponent<pusher1control>();
		pusher.pusherdistance = 1.2f;
		pusher.pusherspeed = 2;
		pusher.gameObject.AddComponent<pusherhit>();
		var win = Make("WINTRIGGER", new Vector3(0, -1, 0));
		Box(win, new Vector3(1.8f, 0.5f, 0.5f)).isTrigger = true;
		win.AddComponent<slidesound>();
		var star = Make("STAR");
		star.AddComponent<Rigidbody>();
		star.AddComponent<starcontroller>();
		Make("coinparticles").AddComponent<ParticleSystem>();
	}

	static GameObject Make(string name, Vector3 position = new Vector3(), Transform parent = null)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		go.transform.parent = parent;
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 size)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		return box;
	}

	static void Button(string name, Transform parent, Action click, string sprite = "button")
	{
		var go = Make(name, parent: parent);
		go.AddComponent<Image>().sprite = new Sprite { name = sprite };
		go.AddComponent<Button>().onClick = click;
	}

	// Runs one command; false on quit.
	public static bool Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words.FirstOrDefault())
		{
			case "tap": Engine.Tap(Number(1), Number(2)); break;
			case "button": if (!Engine.Press(words[1])) Console.WriteLine("no active button " + words[1]); break;
			case "wait": for (int i = (int)Math.Round(Number(1) / Engine.frame); i > 0; i--) Engine.Frame(); break;
			case "quit": return false;
			default: Console.WriteLine("commands: tap X Y, button NAME, wait SECONDS, quit"); break;
		}
		return true;
	}

	// What the screen shows: the scene, its active texts, button sprites and shown renderers.
	public static void Show()
	{
		Console.WriteLine("== " + Application.loadedLevelName);
		foreach (var text in Object.FindObjectsOfType<Text>()) Console.WriteLine($"  {text.name}: {text.text}");
		foreach (var image in Object.FindObjectsOfType<Image>()) Console.WriteLine($"  {image.name} [{image.sprite.name}]");
		foreach (var shown in Object.FindObjectsOfType<Renderer>().Where(r => r.enabled)) Console.WriteLine($"  {shown.name} shown");
	}
}

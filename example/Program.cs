// Plays Unity's part for one small menu scene built in code from the game's scripts: runs its frames on
// the engine stand-in, with a touch on the HUD, and prints what the scripts did.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Setting parent goes through the Transform.parent setter, which keeps the world position, so
	/// a new object stays at the origin under its parent.
	/// </summary>
	static GameObject Make(string name, Transform parent = null)
	{
		var made = new GameObject(name);
		made.transform.parent = parent;
		return made;
	}

	/// <summary>
	/// The touch lasts exactly one 0.02 s frame, so ClickButtonsNew sees it once in Update;
	/// clearing it afterwards keeps later frames from repeating it.
	/// </summary>
	static void Touch(TouchPhase phase, float x, float y)
	{
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
		Engine.Step(0.02f);
		Input.touches = new Touch[0];
	}

	static void Main()
	{
		Engine.Reset();
		PlayerPrefs.SetInt("FirstLoad", 2);

		var camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<DefineZoom>();
		var analytics = Make("UnityAnalytics");
		analytics.AddComponent<AnalyticsEventHandler>();

		var hud = Make("Camera HUD");
		hud.transform.position = new Vector3(0, 0, -10);
		// 384 is half of the 768-pixel screen height that Engine.Reset sets.
		hud.AddComponent<Camera>().orthographicSize = 384;
		hud.AddComponent<ClickButtonsNew>();
		var reset = Make("Reset Button");
		// ClickButtonsNew raycasts only against layer 30, so the button must sit there to receive
		// touches.
		reset.layer = 30;
		reset.AddComponent<RectTransform>();
		reset.AddComponent<BoxCollider>().size = new Vector3(200, 60, 1);
		reset.AddComponent<ResetPlayerPrefs>();

		var ups = Make("Ups");
		// Child 0 of Ups must be the timer, with its shadow under it, and Upsb child 1, because
		// the timer text is read below through GetChild(0).
		Make("Upsb timer shadow", Make("Ups timer", ups.transform).transform).AddComponent<TextMesh>();
		ups.transform.GetChild(0).gameObject.AddComponent<TextMesh>();
		Make("Upsb", ups.transform).AddComponent<TextMesh>();
		var lives = ups.AddComponent<TextMesh>();
		ups.AddComponent<UpsController1>().heart = Make("heart").AddComponent<Renderer>();

		// These frames let Start run on every script before any message is sent.
		Engine.Run(0.5f);
		camera.SendMessage("defineZoomMenu");
		Console.WriteLine("Menu zoom: orthographic size " + camera.GetComponent<Camera>().orthographicSize + " at " + Screen.width + "x" + Screen.height);

		ups.SendMessage("resetTimersPrefs");
		ups.SendMessage("init");
		Engine.Run(1.5f);
		Console.WriteLine("Lives counter: " + lives.text);
		ups.SendMessage("decreaseUps");
		Engine.Run(1);
		Console.WriteLine("A life spent: " + lives.text + ", the next one in " + ups.transform.GetChild(0).GetComponent<TextMesh>().text);

		analytics.SendMessage("clickOptions");
		reset.SendMessage("Appear");
		Console.WriteLine("Reset button shown at y " + reset.transform.position.y + "; saved timestamp: " + PlayerPrefs.GetString("VidaTimeStamp0"));
		// Screen y 384 + 170 is 170 pixels above the centre of the 768-pixel screen, the height
		// Appear gives the button; Began sends Click and Ended sends UnClick.
		Touch(TouchPhase.Began, 512, 384 + 170);
		Touch(TouchPhase.Ended, 512, 384 + 170);
		Console.WriteLine("Touched it: saved timestamp now \"" + PlayerPrefs.GetString("VidaTimeStamp0") + "\"");
		// The button goes back to its parked height within about two seconds, as the reset-button
		// test checks.
		Engine.Run(2.5f);
		Console.WriteLine("Reset button hidden again at y " + reset.transform.position.y);
	}
}

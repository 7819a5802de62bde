using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineTests : Scene
{
	[Fact]
	public void BackgroundCubeShrinksSpinsAndGoes()
	{
		var cube = Make("cube");
		cube.transform.localScale = Vector3.one * 2;
		cube.AddComponent<Advanced_BackgroundCube>();
		Run(0.5f);
		// Scale halves from 2 to 1 in half a second; a rotation w near 0 means a half turn, since
		// w is the cosine of half the angle.
		Assert.Equal(1, cube.transform.localScale.x, 2);
		Assert.Equal(0, cube.transform.localRotation.w, 2);
		Run(0.6f);
		// After 1.1 s in all the object has been destroyed, and a destroyed object converts to
		// false.
		Assert.False(cube);
	}

	[Fact]
	public void BubblesAreSentBackWhenAColliderEntersTheTrigger()
	{
		var bubbles = Make("bubbles");
		bubbles.transform.position = new Vector3(3, 4, 0);
		var pusher = Box("pusher", default);
		pusher.GetComponent<BoxCollider>().isTrigger = true;
		pusher.AddComponent<BubblesPush>();
		pusher.SendMessage("getControllerPowers", bubbles.transform);
		// The ball starts at x 5, outside the trigger at the origin, so the bubbles keep z 0 until
		// the ball is moved into it.
		var ball = Box("ball", new Vector3(5, 0, 0));
		Run(0.1f);
		Assert.Equal(0, bubbles.transform.position.z);
		ball.transform.position = default;
		Run(0.02f);
		Assert.Equal(new Vector3(3, 4, -50), bubbles.transform.position);
	}

	[Fact]
	public void SocialButtonIsParkedThenGetsItsDepthBack()
	{
		MainCamera(300);
		var button = Make("social");
		button.transform.localPosition = new Vector3(10, 0, 5);
		button.AddComponent<ButtonSocialNetwork>();
		Run(0.1f);
		Assert.Equal(new Vector3(10, -250, -30000), button.transform.localPosition);
		Run(0.3f);
		// The button is first parked at depth -30000 and a few frames later gets its own z of 5
		// back while keeping y -250.
		Assert.Equal(new Vector3(10, -250, 5), button.transform.localPosition);
	}

	[Fact]
	public void OnlyPortugueseDevicesGetThePortugueseCopy()
	{
		var english = Make("english").AddComponent<Text>();
		english.text = "Play";
		english.gameObject.AddComponent<ChangeTextUI>().textBR = "Jogar";
		Run(0.02f);
		// The switch comes after the English label's first frame, so its text stays Play; the
		// label made after the switch gets both Portuguese copies.
		Application.systemLanguage = SystemLanguage.Portuguese;
		var label = Make("label");
		var image = label.AddComponent<Image>();
		var text = label.AddComponent<Text>();
		var sprite = new Sprite();
		label.AddComponent<ChangeSpriteBR>().textureBR = sprite;
		label.AddComponent<ChangeTextUI>().textBR = "Jogar";
		Run(0.02f);
		Assert.Equal(("Play", "Jogar", sprite), (english.text, text.text, image.sprite));
	}

	[Fact]
	public void HudButtonOnLayer30IsClickedThenReleased()
	{
		Make("Camera HUD").AddComponent<Camera>().orthographicSize = 384;
		Make("controls").AddComponent<ClickButtonsNew>();
		var button = Box("button", new Vector3(0, 0, 10), 30).AddComponent<Receiver>();
		// The object in front is nearer the camera but on layer 5, so the layer-30 raycast passes
		// through it to the button.
		var inFront = Box("in front", new Vector3(0, 0, 5), 5).AddComponent<Receiver>();
		Touching(TouchPhase.Began);
		Run(0.02f);
		Touching(TouchPhase.Ended);
		Run(0.02f);
		Assert.Equal(new[] { "Click", "UnClick" }, button.got);
		Assert.Empty(inFront.got);
	}

	[Fact]
	public void OnlyTheFirstCollectorOutlivesLevelLoads()
	{
		// created is static and outlives earlier tests, so it is cleared here or the first
		// collector would also destroy itself.
		Collector.created = false;
		var first = Make("collector");
		first.AddComponent<Collector>();
		var second = Make("collector");
		second.AddComponent<Collector>();
		int collections = GC.CollectionCount(2);
		// The second collector queues its own destruction in Awake, which takes effect at the end
		// of the first frame; 1.3 s of frames reaches a frame count that divides by 60, forcing a
		// collection.
		Run(1.3f);
		Assert.False(second);
		Assert.True(GC.CollectionCount(2) > collections);
		Application.LoadLevel(1);
		Assert.True(first);
	}

	[Fact]
	public void MenuZoomFollowsTheAspectWithinItsBounds()
	{
		var camera = MainCamera(100);
		camera.gameObject.AddComponent<DefineZoom>();
		var sizes = new List<float>();
		foreach (var width in new[] { 1024, 768, 1366 })
		{
			Screen.width = width;
			camera.gameObject.SendMessage("defineZoomMenu");
			sizes.Add(camera.orthographicSize);
		}
		// 1024x768 gives 370, the square 768x768 gives 384 and the wider 1366x768 gives 320.
		Assert.Equal(new[] { 370f, 384f, 320f }, sizes);
	}

	[Fact]
	public void DemoLabelIsDrawnInTheMiddle()
	{
		Screen.width = 800;
		Make("demo").AddComponent<DemoScript>().guiSkin = new GUISkin();
		Run(0.02f);
		var (rect, text) = Assert.Single(GUI.drawn);
		// The 200-wide label is centred: x 300 is (800 - 200) / 2.
		Assert.Equal(("Click Here", 300f, 50f, 200f, 30f), (text, rect.x, rect.y, rect.width, rect.height));
	}

	[Fact]
	public void EveryCameraGetsEventMaskMinus10()
	{
		var main = MainCamera(5);
		var hud = Make("hud").AddComponent<Camera>();
		Make("events").AddComponent<DisableEventCamera>();
		Run(0.02f);
		Assert.Equal((-10, -10), (main.eventMask, hud.eventMask));
	}

	[Fact]
	public void LockedQueenBringsTheDarkScreenInAndOut()
	{
		var dark = Make("Darkscreen");
		var queen = Make("queen");
		queen.AddComponent<LockedKidsQueen>();
		// No frame runs, so both messages must move the objects at once; removeScreen shifts both
		// to x 10000 and brings the dark screen to the queen's z.
		queen.SendMessage("queenLocked");
		Assert.Equal((new Vector3(0, 2000, -120), new Vector3(0, 2000, -130)), (dark.transform.position, queen.transform.position));
		queen.SendMessage("removeScreen");
		Assert.Equal((new Vector3(10000, 2000, -130), new Vector3(10000, 2000, -130)), (dark.transform.position, queen.transform.position));
	}

	[Fact]
	public void OffsetAppliesOnlyUpToAspect17()
	{
		MainCamera(5);
		var narrow = Make("narrow").AddComponent<OffsetAspectRatio>();
		narrow.offsetX = 10;
		narrow.offsetY = -5;
		Run(0.02f);
		// The first screen's aspect 1024/768 ≈ 1.33 is within 1.7, so the offset applies; 1366/768
		// ≈ 1.78 exceeds it, so the wide object stays at the origin.
		Screen.width = 1366;
		var wide = Make("wide").AddComponent<OffsetAspectRatio>();
		wide.offsetX = 10;
		Run(0.02f);
		Assert.Equal((new Vector3(10, -5, 0), default(Vector3)), (narrow.transform.position, wide.transform.position));
	}

	[Fact]
	public void RespawnPointDropsTo19AboveTheGround()
	{
		Box("ground", default);
		var spot = Make("spot");
		spot.transform.position = new Vector3(0, 100, 0);
		// No frame runs, so PointRespawn moves the point as soon as it is added, in Awake or
		// OnEnable: from y 100 the ground box below sets it to 19.5, while at x 50 nothing is hit
		// and it stays.
		spot.AddComponent<PointRespawn>();
		var overNothing = Make("over nothing");
		overNothing.transform.position = new Vector3(50, 100, 0);
		overNothing.AddComponent<PointRespawn>();
		Assert.Equal((new Vector3(0, 19.5f, 0), new Vector3(50, 100, 0)), (spot.transform.position, overNothing.transform.position));
	}

	[Fact]
	public void ResetButtonShowsForTwoSecondsAndErasesSavedData()
	{
		var button = Make("reset");
		button.AddComponent<RectTransform>();
		var reset = button.AddComponent<ResetPlayerPrefs>();
		Run(0.02f);
		Assert.Equal(300000, button.transform.position.y);
		// Appear acts at once, with no frame run, and the button is parked again within 2.1 s.
		reset.Appear();
		Assert.Equal(new Vector3(0, 170, 0), button.transform.localPosition);
		Run(2.1f);
		Assert.Equal(300000, button.transform.position.y);
		PlayerPrefs.SetInt("Rated", 1);
		reset.Click();
		// Click erases saved preferences, so a key set just before reads back as the default 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Rated"));
	}

	[Fact]
	public void TokenCountFillsBothTexts()
	{
		PlayerPrefs.SetInt("TotalTokens", 42);
		var tokens = Make("tokens");
		var shadow = Make("shadow", tokens.transform).AddComponent<TextMesh>();
		var text = tokens.AddComponent<TextMesh>();
		tokens.AddComponent<TokenCountStash>();
		Run(0.02f);
		Assert.Equal(("42", "42"), (text.text, shadow.text));
	}

	[Fact]
	public void EachTapStepsTheFontSize()
	{
		var label = Make("label");
		var text = label.AddComponent<TextMesh>();
		label.AddComponent<change>();
		var sizes = new List<int>();
		for (int i = 0; i < 5; i++)
		{
			// Engine.Step clears mouseButtonDown at the end of each frame, so it is set again
			// before every step; the fifth tap wraps the size from 20 back to 14.
			Input.mouseButtonDown = true;
			Engine.Step(0.02f);
			sizes.Add(text.fontSize);
		}
		Assert.Equal(new[] { 14, 16, 18, 20, 14 }, sizes);
		// A finger held for several frames is one tap.
		Touching(TouchPhase.Began);
		Engine.Step(0.02f);
		Touching(TouchPhase.Stationary);
		// Only the Began frame counts; the following Stationary frames leave the size at 16.
		Run(0.1f);
		Assert.Equal(16, text.fontSize);
	}

	[Fact]
	public void ControlSitsAtItsScreenPercentThroughTheCamera()
	{
		var camera = Make("hud camera");
		camera.AddComponent<Camera>().orthographicSize = 384;
		var control = Make("control", Make("b", Make("a", camera.transform).transform).transform);
		control.transform.position = new Vector3(0, 0, 5);
		// The control is inactive while OffsetControls is added, so nothing runs until
		// SetActive(true) wakes it, and the position must be set then, with no frame run.
		control.SetActive(false);
		var offset = control.AddComponent<OffsetControls>();
		offset.percent = new Vector3(0.25f, 0.75f);
		offset.percentWP8 = new Vector3(0.75f, 0.25f);
		control.SetActive(true);
		// y at 0.75 of the 768-pixel screen is 576, which is 192 above its centre at 384; z 5 is
		// kept.
		Near(new Vector3(-241, 192, 5), control.transform.position);
		Screen.width = 1536;
		offset.SetPositionWP8();
		// y at 0.25 of the screen height lands 192 below the centre.
		Near(new Vector3(384, -192, 5), control.transform.position);
	}

	[Fact]
	public void RandomLifeLandsOnOneOfItsPointsAndStays()
	{
		var life = Make("life");
		var points = new[] { new Vector3(1, 2, 3), new Vector3(4, 5, 6) };
		life.AddComponent<GenerateRandomLife>().points = points;
		Run(0.1f);
		Assert.Contains(life.transform.position, points);
		// The object stays, but its GenerateRandomLife component is gone after the first frames.
		Assert.True(life);
		Assert.False(life.GetComponent<GenerateRandomLife>());
	}

	[Fact]
	public void TouchesOnTheMaskLayersAreClickedThenReleased()
	{
		var camera = Make("camera").AddComponent<Camera>();
		camera.orthographicSize = 384;
		var input = Make("input").AddComponent<TouchInput>();
		input.controlsCamera = camera;
		input.touchInputMask = 1 << 8;
		var on = Box("on the mask", new Vector3(0, 0, 10), 8).AddComponent<Receiver>();
		var off = Box("off the mask", new Vector3(100, 0, 10), 9).AddComponent<Receiver>();
		// The second touch, 100 pixels right of the centre, lands on the layer-9 box, which the
		// mask leaves out.
		Input.touches = new[] { new Touch { position = new Vector2(512, 384) }, new Touch { position = new Vector2(612, 384) } };
		Run(0.04f);
		// Two frames with the touch not ended give one Click each.
		Assert.Equal(new[] { "Click", "Click" }, on.got);
		on.got.Clear();
		Input.touches[0].phase = TouchPhase.Ended;
		Run(0.02f);
		// Only UnClick arrives once the touch ends, however many times it is sent.
		Assert.Equal("UnClick", Assert.Single(new HashSet<string>(on.got)));
		Assert.Empty(off.got);
	}

	// The counter "Ups": its text, "Upsb", and the timer with its shadow as child 0.
	static GameObject LivesCounter()
	{
		var ups = Make("Ups");
		Make("timer shadow", Make("timer", ups.transform).transform).AddComponent<TextMesh>();
		ups.transform.GetChild(0).gameObject.AddComponent<TextMesh>();
		Make("Upsb", ups.transform).AddComponent<TextMesh>();
		ups.AddComponent<TextMesh>();
		ups.AddComponent<UpsController1>().heart = Make("heart").AddComponent<Renderer>();
		// One frame lets Start run before the tests send messages.
		Run(0.02f);
		return ups;
	}

	[Fact]
	public void LivesCounterSpendsABoughtLifeFirstThenATimedOne()
	{
		PlayerPrefs.SetInt("FirstLoad", 2);
		PlayerPrefs.SetInt("VidasCompradas", 1);
		var ups = LivesCounter();
		var lives = ups.GetComponent<TextMesh>();
		ups.SendMessage("resetTimersPrefs");
		ups.SendMessage("init");
		Run(1.1f);
		Assert.Equal("6", lives.text);
		ups.SendMessage("decreaseUps");
		Run(1);
		// The bought life is spent first: the count drops to 5 and VidasCompradas to 0; the next
		// drop starts a timer showing 14 or 15 minutes.
		Assert.Equal(("5", 0), (lives.text, PlayerPrefs.GetInt("VidasCompradas")));
		ups.SendMessage("decreaseUps");
		Run(1);
		Assert.Equal("4", lives.text);
		Assert.Matches("^1[45]:[0-5][0-9]$", ups.transform.GetChild(0).GetComponent<TextMesh>().text);
	}

	[Fact]
	public void LivesCounterShowsNoLivesUntilALifeIsFreed()
	{
		Application.systemLanguage = SystemLanguage.Portuguese;
		// Six timestamps 10 to 15 minutes ahead leave no life free, so the counter shows the
		// Portuguese no-lives text, moves off to x -10000 and fades the heart to alpha 0.5.
		for (int i = 0; i < 6; i++) PlayerPrefs.SetString("VidaTimeStamp" + i, DateTime.Now.AddMinutes(10 + i).ToString());
		var ups = LivesCounter();
		ups.transform.position = new Vector3(5, 5, 0);
		ups.SendMessage("init");
		Run(1.1f);
		Assert.Equal(("Sem Vidas", -10000f), (ups.GetComponent<TextMesh>().text, ups.transform.position.x));
		Assert.Equal(0.5f, ups.GetComponent<UpsController1>().heart.material.color.a);
		ups.SendMessage("increaseUps");
		Run(5);
		// Freeing a life brings back the count 1 and the original position (5, 5, 0).
		Assert.Equal(("1", new Vector3(5, 5, 0)), (ups.GetComponent<TextMesh>().text, ups.transform.position));
		PlayerPrefs.SetInt("InfiniteLives", 1);
		ups.SendMessage("init");
		Run(0.02f);
		// With InfiniteLives set, init removes the whole counter object within a frame.
		Assert.False(ups);
	}
}

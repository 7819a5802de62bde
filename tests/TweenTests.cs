/*
 * Tests tween-driven components by setting PlayerPrefs, input or console state, building objects
 * with Make, and advancing simulated time with Run or Engine.Step. They then check positions,
 * scales, rotations, colours, saved prefs and logged text at chosen moments. Each test sets the
 * state it depends on before it runs any time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TweenTests : Scene
{
	[Fact]
	public void FastPassHintSlidesInOnceOnItsMapInTheDeviceLanguage()
	{
		PlayerPrefs.SetInt("currentMap", 3);
		PlayerPrefs.SetInt("GameMode", 1);
		MainCamera(384);
		var farm = new Texture2D();
		var hint = Make("fast pass");
		hint.transform.position = new Vector3(0, -600, 0);
		var look = hint.AddComponent<Renderer>();
		hint.AddComponent<FastPassUnlock>().texTF = farm;
		var portuguese = Make("fast pass br");
		portuguese.AddComponent<Renderer>();
		portuguese.AddComponent<FastPassUnlock>();
		Run(7.4f);
		// Unity objects convert to false once destroyed, so this asserts that the Portuguese copy
		// was removed while the default hint stayed.
		Assert.False(portuguese);
		Assert.Equal(-600, hint.transform.position.y);
		Run(1.2f);
		// After 8.6 s in total, the hint has risen 300 units from -600, and the fastFarmTutorial
		// flag records that it was shown.
		Assert.Equal(-300, hint.transform.position.y, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("fastFarmTutorial"));
		Assert.Same(farm, look.material.mainTexture);
		Run(4.5f);
		Assert.Equal(-600, hint.transform.position.y, 2);
	}

	[Fact]
	public void ScaleButtonGrowsItsRectBy13()
	{
		Make("gui").AddComponent<GUISimpleCS>();
		// 768 - 25 puts the press 25 units below the top edge, because mouse coordinates count
		// upward from the bottom.
		Input.mousePosition = new Vector3(50, 768 - 25);
		Input.mouseButtonDown = true;
		Run(0.3f);
		// 130 by 65 is a 100 by 50 rect scaled by 1.3.
		Assert.Equal(130, GUI.drawn[0].rect.width, 2);
		Assert.Equal(65, GUI.drawn[0].rect.height, 2);
	}

	/// <summary>
	/// For a turn about one axis, the quaternion's x is sin(angle/2), so 2·asin(|x|) recovers the
	/// angle, which is then converted to degrees; a 3° tilt gives x ≈ 0.0262.
	/// </summary>
	static float Degrees(GameObject shaken) => (float)(2 * Math.Asin(Math.Abs(shaken.transform.localRotation.x)) * 180 / Math.PI);

	[Fact]
	public void CameraShakesThreeDegreesThenWindsDownToRest()
	{
		var camera = Make("camera");
		camera.AddComponent<GeneralCameraShake>();
		float most = 0, late = 0;
		// 250 steps of 0.02 s cover 5 s. The peak is taken over the first 3 s, and the late
		// amplitude over 3.5–5 s.
		for (int frame = 0; frame < 250; frame++)
		{
			Engine.Step(0.02f);
			if (frame < 150) most = Math.Max(most, Degrees(camera));
			else if (frame >= 175) late = Math.Max(late, Degrees(camera));
		}
		Assert.InRange(most, 2.9f, 3.01f);
		Assert.InRange(late, 0.05f, 1);
		Run(2);
		Assert.Equal(0, Degrees(camera), 3);
	}

	[Fact]
	public void KidsStarsStampPlayAndKeepTheBestCount()
	{
		PlayerPrefs.SetInt("GameMode", 2);
		PlayerPrefs.SetInt("soundOn", 1);
		Application.loadedLevel = 3;
		var stamp = Make("carimbo").AddComponent<AudioSource>();
		var stars = Make("stars");
		var shot = Make("ParticleShot2", stars.transform).AddComponent<ParticleEmitter>();
		var sparkle = Make("Particle2", stars.transform).AddComponent<ParticleEmitter>();
		var prompt = Make("prompt", stars.transform);
		var seal = Make("seal", stars.transform);
		var tutorial = Make("tut");
		stars.AddComponent<KidsStars>().tut = tutorial;
		// One short step runs the components before init is sent.
		Run(0.02f);
		stars.SendMessage("init");
		Run(1.1f);
		Assert.Equal(0.8f, prompt.transform.localScale.x, 3);
		stars.SendMessage("get2");
		stars.SendMessage("get1");
		stars.SendMessage("tuto");
		Run(0.5f);
		Assert.False(prompt.activeSelf);
		Assert.Equal(0.7f, seal.transform.localScale.y, 3);
		Assert.True(stamp.isPlaying && shot.emit && sparkle.emit);
		// The tuple checks two results at once: the kept count of 2 and the tutorial's z of 15.
		Assert.Equal((2, 15f), (PlayerPrefs.GetInt("farmKidsStars"), tutorial.transform.localPosition.z));
	}

	[Fact]
	public void AvatarRunsTheSplineThroughItsPointsFacingItsWay()
	{
		var avatar = Make("Avatar1");
		var path = Make("path");
		// The path stays inactive until its points are assigned.
		path.SetActive(false);
		var points = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			points[i] = Make("point " + i).transform;
			// The points zigzag between y 0 and 50 while x runs from 0 to 400.
			points[i].position = new Vector3(i * 100, i % 2 * 50, 0);
		}
		path.AddComponent<PathSplines>().trans = points;
		path.SetActive(true);
		Run(3.25f);
		Assert.InRange(avatar.transform.position.x, 190, 210);
		Assert.InRange((avatar.transform.rotation * Vector3.forward).x, 0.9f, 1);
		Run(6.5f);
		// At 9.75 s in total, the avatar is again near the third point.
		Assert.InRange(avatar.transform.position.x, 190, 210);
	}

	[Fact]
	public void UiDemoTweensItsButtonOrOnlyLogsWithoutOne()
	{
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		Make("no button").AddComponent<UIExampleCS>();
		Run(1);
		// Console output is restored before any assertion can fail.
		Console.SetOut(console);
		Assert.Contains("Button not assigned", log.ToString());
		Assert.DoesNotContain("volume", log.ToString());

		var button = Make("button");
		var rect = button.AddComponent<RectTransform>();
		var image = button.AddComponent<Image>();
		var demo = Make("demo");
		demo.AddComponent<UIExampleCS>().button = rect;
		Run(2.5f);
		Assert.Equal(new Vector2(200, -100), rect.anchoredPosition);
		Run(3);
		Assert.Equal(2, rect.localScale.x, 3);
		// |w| = 1 accepts both signs of the identity rotation.
		Assert.Equal(1, Math.Abs(rect.localRotation.w), 3);
		Assert.Equal(Color.green, image.color);
		Assert.Equal(1, demo.transform.position.y, 3);
	}
}

using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds in code the part of a scene it needs, on a clean engine.
public abstract class Scene
{
	protected Scene() { Engine.Reset(); }

	protected static GameObject Make(string name, Transform parent = null)
	{
		var made = new GameObject(name);
		made.transform.parent = parent;
		return made;
	}

	protected static Camera MainCamera(float size)
	{
		var camera = Make("Main Camera");
		camera.tag = "MainCamera";
		var part = camera.AddComponent<Camera>();
		part.orthographicSize = size;
		return part;
	}

	// A unit box collider on a layer.
	protected static GameObject Box(string name, Vector3 at, int layer = 0)
	{
		var box = Make(name);
		box.layer = layer;
		box.transform.position = at;
		box.AddComponent<BoxCollider>();
		return box;
	}

	protected static void Touching(TouchPhase phase) => Input.touches = new[] { new Touch { position = new Vector2(512, 384), phase = phase } };

	protected static void Run(float seconds) => Engine.Run(seconds);

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 2);
		Assert.Equal(expected.y, actual.y, 2);
		Assert.Equal(expected.z, actual.z, 2);
	}
}

// Stands for the receivers in the rest of the game, which this project does not hold: keeps what it is sent.
public class Receiver : MonoBehaviour
{
	public readonly List<string> got = new List<string>();
	void Click() => got.Add("Click");
	void UnClick() => got.Add("UnClick");
	void muteMusicVolume() => got.Add("muteMusicVolume");
	void raiseVolume() => got.Add("raiseVolume");
	void thanks() => got.Add("thanks");
	void callGiftRate() => got.Add("callGiftRate");
	void callback20Lives() => got.Add("callback20Lives");
	void verifyLivesCallBackIAP() => got.Add("verifyLivesCallBackIAP");
}

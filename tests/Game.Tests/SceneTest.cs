/*
 * Shared helpers for the game tests create tagged objects, components, colliders and a sound
 * manager, and capture console output. Tests run one at a time because the engine host and the
 * static counters are process-wide.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a cleared engine and builds its objects as a scene holds them: components
/// and fields are set before the object wakes.
/// </summary>
public abstract class SceneTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this constructor clears the engine and the
	/// objective statics before every test.
	/// </summary>
	protected SceneTest()
	{
		EngineHost.Reset();
		ObjectivesManager.objectiveCounter = 0;
		ObjectivesManager.levelFailed = false;
	}

	protected static GameObject Obj(string name, bool active = true, string tag = "Untagged", GameObject parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.SetParent(parent?.transform);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The object stays inactive until setup has run, so the component's Awake and OnEnable already
	/// see the fields set by setup and the components added by before.
	/// </summary>
	protected static T Make<T>(Action<T> setup = null, string tag = "Untagged", Action<GameObject> before = null) where T : Component, new()
	{
		var go = Obj(typeof(T).Name, false, tag);
		before?.Invoke(go);
		var component = go.AddComponent<T>();
		setup?.Invoke(component);
		go.SetActive(true);
		return component;
	}

	protected static int Objectives => ObjectivesManager.objectiveCounter;

	protected static Collider Tagged(string tag) => Obj(tag, tag: tag).AddComponent<BoxCollider>();

	protected static SoundManager Sounds() => Make<SoundManager>(s =>
	{
		s.common = s.gameObject.AddComponent<AudioSource>();
		s.common1 = s.gameObject.AddComponent<AudioSource>();
		s.gameSound = Obj("game", false);
		s.levelCompleteSound = Obj("complete", false);
		s.levelFailedSound = Obj("failed", false);
	});

	/// <summary>
	/// Console output goes to a buffer only while the action runs, and the earlier writer is put
	/// back afterwards.
	/// </summary>
	protected static string Logged(Action action)
	{
		var console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		action();
		Console.SetOut(console);
		return log.ToString();
	}
}

/*
 * Builds each scene as an inactive tree of objects, fills in the scripts' fields, then switches
 * the root on so their Awake and OnEnable run, and calls EngineHost.Step so Start and Update
 * follow. The selection scene is stepped once and its interactable level buttons printed. The
 * chosen level and GoToGamePlay are then stepped, so any scene load they ask for takes effect. The
 * gameplay scene is built the same way, its chat is stepped until the ok object shows, and a
 * checkpoint trigger is sent before the counters and saved progress are printed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for a short run of the game: the level selection, then one level played
/// to its end. Arguments: the completed levels stored (default 0) and the level to play (default 1).
/// </summary>
static class Program
{
	static void Main(string[] args)
	{
		// A non-numeric argument makes int.Parse throw, and arguments past the second are ignored;
		// "3 4" gives 3 completed levels and level 4.
		int completedLevels = args.Length > 0 ? int.Parse(args[0]) : 0;
		int level = args.Length > 1 ? int.Parse(args[1]) : 1;

		// The level-selection scene, built inactive and then switched on as a scene load does.
		PlayerPrefs.SetInt("CompletedLevels", completedLevels);
		var selectionScene = new GameObject("SelectionScene");
		// Switched off before any component is added, since AddComponent wakes a script at once on
		// an active object, before its fields below are set.
		selectionScene.SetActive(false);
		var selection = Child(selectionScene, "Selection").AddComponent<SelectionScript1>();
		selection.buttonClick = selection.gameObject.AddComponent<AudioSource>();
		selection.loadingImage = Child(selectionScene, "Loading", false);
		// Range(1, 11) gives eleven objects, "Level 1" to "Level 11".
		selection.lockImages = Enumerable.Range(1, 11).Select(i => Child(selectionScene, "Level " + i)).ToArray();
		foreach (var button in selection.lockImages)
		{
			// Every button starts locked, so after the step the interactable ones are those the
			// scene's scripts unlocked.
			button.AddComponent<Button>().interactable = false;
		}
		selectionScene.SetActive(true);
		EngineHost.Step();
		var unlocked = selection.lockImages.Where(b => b.GetComponent<Button>().interactable).Select(b => b.name);
		Console.WriteLine("Unlocked: " + string.Join(", ", unlocked));

		selection.LevelSelected(level);
		selection.GoToGamePlay();
		// Besides the frame, this step applies a requested scene load, which ends every root
		// object not kept, the selection scene included.
		EngineHost.Step();
		Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().buildIndex + ", level " + GameConstants.selectedLevel);

		// The gameplay scene with the selected level.
		var scene = new GameObject("GamePlayScene");
		scene.SetActive(false);
		var sound = Child(scene, "SoundManager").AddComponent<SoundManager>();
		sound.common = sound.gameObject.AddComponent<AudioSource>();
		sound.common1 = sound.gameObject.AddComponent<AudioSource>();
		sound.gameSound = Child(scene, "GameSound", false);
		sound.levelCompleteSound = Child(scene, "LevelCompleteSound", false);
		sound.levelFailedSound = Child(scene, "LevelFailedSound", false);
		var menu = Child(scene, "GameManager").AddComponent<SWS.GameManager>();
		menu.soundManager = sound;
		menu.pausePanel = Child(scene, "PausePanel", false);
		// Awake runs only at the SetActive(true) below, after level is set, and switches this root
		// off unless level equals GameConstants.selectedLevel, taking the checkpoint and chat with
		// it.
		var objectives = Child(scene, "Level " + level).AddComponent<ObjectivesManager>();
		objectives.level = level;
		objectives.objectivesToComplete = 2;
		// Read by index objectiveCounter while it is below 2.
		objectives.objectiveTextNos = new[] { 1, 1 };
		objectives.soundManager = sound;
		objectives.levelCompletePanel = Child(scene, "LevelCompletePanel", false);
		objectives.levelFailedPanel = Child(scene, "LevelFailedPanel", false);
		var player = Child(scene, "Player");
		player.tag = "Player";
		var playerCollider = player.AddComponent<BoxCollider>();
		var checkpoint = Child(objectives.gameObject, "Checkpoint").AddComponent<DisableObject>();
		checkpoint.gameObject.AddComponent<BoxCollider>();
		checkpoint.objectiveManager = objectives;
		var chat = Child(objectives.gameObject, "Chat");
		var text = chat.AddComponent<Text>();
		var dialogues = chat.AddComponent<ChatDialogues>();
		dialogues.soundManager = sound;
		dialogues.skip = Child(chat, "Skip", false);
		dialogues.ok = Child(chat, "Ok", false);
		var skipChat = chat.AddComponent<SkipChat>();
		skipChat.soundManager = sound;
		skipChat.objectiveManager = objectives;
		scene.SetActive(true);
		EngineHost.Step();

		// The chat types each line; skip shows after every line but the last, then ok.
		dialogues.PrintStoryDialogues(0, 1);
		// This only ends once ok shows; each 0.05 s step advances timers and coroutines.
		while (!dialogues.ok.activeSelf)
		{
			EngineHost.Step(0.05f);
			if (dialogues.skip.activeSelf)
			{
				Console.WriteLine("Chat: " + text.text);
				dialogues.PrintStoryDialogue();
			}
		}
		Console.WriteLine("Chat: " + text.text);
		skipChat.SkipChatScene();
		// Delivered only while the checkpoint's object is active in the hierarchy.
		checkpoint.SendMessage("OnTriggerEnter", playerCollider);
		// ObjectivesManager.Update sees the new count on this frame and, at 2 of 2, shows the
		// complete panel.
		EngineHost.Step();
		Console.WriteLine("Objectives done: " + ObjectivesManager.objectiveCounter);
		Console.WriteLine("Level complete panel shows: " + objectives.levelCompletePanel.activeSelf);
		// The saved value rises only when the level is above it: stored 0 and level 1 give 1.
		Console.WriteLine("CompletedLevels: " + PlayerPrefs.GetInt("CompletedLevels"));
	}

	static GameObject Child(GameObject parent, string name, bool active = true)
	{
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		// A child made active under an inactive root only wakes when the root is switched on; one
		// made inactive stays asleep even then.
		child.SetActive(active);
		return child;
	}
}

/*
 * Checks the menu scripts: level selection, scene loading, pause, ads and rate-us, chat dialogues,
 * controls and the sound player kept across loads. Selection stores CompletedLevels and builds 11
 * level buttons that start non-interactable. Menu builds a game manager with sounds and a hidden
 * pause panel. A scene load takes effect on the next EngineHost.Step, which also ends objects not
 * kept by DontDestroyOnLoad, so tests step before reading the active scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	static SelectionScript1 Selection(int completedLevels)
	{
		PlayerPrefs.SetInt("CompletedLevels", completedLevels);
		return Make<SelectionScript1>(s =>
		{
			s.buttonClick = s.gameObject.AddComponent<AudioSource>();
			s.loadingImage = Obj("loading", false);
			s.lockImages = Enumerable.Range(0, 11).Select(i => Obj("level" + i)).ToArray();
			foreach (var image in s.lockImages) image.AddComponent<Button>().interactable = false;
		});
	}

	static SWS.GameManager Menu() => Make<SWS.GameManager>(m =>
	{
		m.soundManager = Sounds();
		m.pausePanel = Obj("pause", false);
	});

	[Theory]
	[InlineData(3, 4)]
	[InlineData(10, 10)]
	public void SelectionUnlocksTheCompletedLevelsAndTheNext(int completedLevels, int unlocked)
	{
		var selection = Selection(completedLevels);
		EngineHost.Step();
		// 3 completed levels unlock 4 buttons; 10 unlock 10 of the 11, not 11.
		Assert.Equal(unlocked, selection.lockImages.Count(b => b.GetComponent<Button>().interactable));
		Assert.True(selection.lockImages[unlocked - 1].GetComponent<Button>().interactable);
	}

	[Fact]
	public void SelectedLevelStartsTheGamePlayScene()
	{
		var selection = Selection(0);
		EngineHost.Step();
		selection.LevelSelected(4);
		// Level 4 is stored and scene 2 loads on the next step; the load also destroys the
		// selection.
		selection.GoToGamePlay();
		Assert.True(selection.loadingImage.activeSelf);
		Assert.True(selection.buttonClick.isPlaying);
		EngineHost.Step();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(4, GameConstants.selectedLevel);
		Assert.False(selection);
	}

	[Fact]
	public void EscapeGoesBackUnlessALevelIsLoading()
	{
		SceneManager.LoadScene(1);
		EngineHost.Step();
		// While a level is loading, Escape is ignored and the scene stays 1. A fresh selection
		// sends Escape back to scene 0.
		Selection(0).LoadGamePlay();
		Input.keysDown.Add(KeyCode.Escape);
		EngineHost.Step();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Selection(0);
		Input.keysDown.Add(KeyCode.Escape);
		EngineHost.Step();
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void PauseStopsTimeAndGameSoundUntilResume()
	{
		var menu = Menu();
		menu.soundManager.PlayGamePlaySound();
		// Pause stops time and the game sound and shows the panel; Resume undoes all three.
		menu.Pause();
		Assert.Equal(0, Time.timeScale);
		Assert.False(menu.soundManager.gameSound.activeSelf);
		Assert.True(menu.pausePanel.activeSelf);
		menu.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.True(menu.soundManager.gameSound.activeSelf);
		Assert.False(menu.pausePanel.activeSelf);
		menu.Pause();
		// Leaving for the main menu from pause puts time back to 1.
		menu.LoadMainMenuForPause();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenes()
	{
		GameConstants.selectedLevel = 3;
		Time.timeScale = 0;
		// Next level from 3 loads scene 2 with level 4. Each button resets time scale to 1,
		// whatever it was.
		Menu().hookNextLevel();
		EngineHost.Step();
		Assert.Equal((2, 4, 1f), (SceneManager.GetActiveScene().buildIndex, GameConstants.selectedLevel, Time.timeScale));
		Time.timeScale = 0.4f;
		Menu().LoadMainMenu();
		EngineHost.Step();
		Assert.Equal((0, 1f), (SceneManager.GetActiveScene().buildIndex, Time.timeScale));
		Time.timeScale = 0;
		// Restart keeps selectedLevel at 4.
		Menu().Restart();
		EngineHost.Step();
		Assert.Equal((2, 4, 1f), (SceneManager.GetActiveScene().buildIndex, GameConstants.selectedLevel, Time.timeScale));
	}

	[Fact]
	public void RestartAsksForAnAdOnPhonesUnlessAdsAreRemovedAndRateUsOpensTheStorePage()
	{
		var menu = Menu();
		// Off Android, restarting logs no interstitial. On Android it asks for one with 5.
		// RemoveAds 1 stops the request.
		Assert.DoesNotContain("interstitial", Logged(menu.RestartForPause));
		Application.platform = RuntimePlatform.Android;
		Assert.Contains("interstitial 5", Logged(menu.RestartForPause));
		PlayerPrefs.SetInt("RemoveAds", 1);
		Assert.DoesNotContain("interstitial", Logged(menu.RestartForPause));
		ConsoliAds.Instance.rateUsURL = "market://details?id=game";
		// Rate-us opens whatever rateUsURL the ad instance holds.
		Assert.Contains("OpenURL market://details?id=game", Logged(menu.hookLoadRateUs));
	}

	[Fact]
	public void ChatTypesEachLineAndShowsSkipThenOk()
	{
		var sound = Sounds();
		var chat = Make<ChatDialogues>(c =>
		{
			c.soundManager = sound;
			c.skip = Obj("skip", false);
			c.ok = Obj("ok", false);
		}, before: g => g.AddComponent<Text>());
		var text = chat.GetComponent<Text>();
		chat.PrintStoryDialogues(3, 4);
		// Ten frames of 0.05 s show the ten characters of "Enemy: The".
		EngineHost.Run(0.5f, 0.05f);
		Assert.Equal("Enemy: The", text.text);
		EngineHost.Run(2, 0.05f);
		Assert.Equal("Enemy: They hid him in old hotel.", text.text);
		// Skip shows once a line has finished typing.
		Assert.True(chat.skip.activeSelf);
		Assert.False(sound.common1.isPlaying);
		// Advancing plays common1 and hides skip.
		chat.PrintStoryDialogue();
		Assert.True(sound.common1.isPlaying);
		Assert.False(chat.skip.activeSelf);
		EngineHost.Run(4, 0.05f);
		Assert.Equal("Queen: If something happened to him I am gonna burn them all.", text.text);
		Assert.False(chat.skip.activeSelf);
		// After the last line, ok shows instead of skip.
		Assert.True(chat.ok.activeSelf);
	}

	[Fact]
	public void SkippingTheChatCountsOneObjectiveAndHidesIt()
	{
		var skip = Make<SkipChat>(s =>
		{
			s.soundManager = Sounds();
			s.objectiveManager = Obj("level", false).AddComponent<ObjectivesManager>();
		});
		skip.SkipChatScene();
		// Skipping counts one objective and hides the skip object.
		Assert.Equal(1, Objectives);
		Assert.False(skip.gameObject.activeSelf);
	}

	[Fact]
	public void CurrentObjectiveShowsTheTextOfObjectiveTextNo()
	{
		GameConstants.objectiveTextNo = 4;
		var objective = Make<CurrentObjectiveDialogue>(before: g => g.AddComponent<Text>());
		// The text is set as soon as the component is made, from objectiveTextNo 4.
		Assert.Equal("Hit the door to break it", objective.GetComponent<Text>().text);
		GameConstants.objectiveTextNo = 0;
		objective.PrintStoryDialogue();
		// After PrintStoryDialogue with objectiveTextNo 0, the new text is in place within 2 s.
		EngineHost.Run(2);
		Assert.Equal("Kill zombies and survive", objective.GetComponent<Text>().text);
	}

	[Fact]
	public void ControlsTogglePanelsAndSetTheCombo()
	{
		var controls = Make<ControlsManager>(c =>
		{
			c.hud = Obj("hud");
			c.pauseButton = Obj("pause", false);
			c.characterAnim = c.gameObject.AddComponent<Animator>();
			c.maxCombos = 1;
		});
		controls.HideHud();
		controls.UnHidePause();
		Assert.False(controls.hud.activeSelf);
		Assert.True(controls.pauseButton.activeSelf);
		// SetComboID writes its argument to the Comb_ID animator integer.
		controls.SetComboID(2);
		Assert.Equal(2, controls.characterAnim.GetInteger("Comb_ID"));
		controls.SetCombo();
		// With maxCombos 1, SetCombo leaves Comb_ID at 0.
		Assert.Equal(0, controls.characterAnim.GetInteger("Comb_ID"));
	}

	[Fact]
	public void OneSoundPlayerLivesOnAcrossSceneLoads()
	{
		var first = Make<SoundAudioSourcePlayer>();
		SceneManager.LoadScene(2);
		EngineHost.Step();
		var second = Make<SoundAudioSourcePlayer>();
		EngineHost.Step();
		Assert.True(first);
		// The player made after the load is destroyed. The first is kept across the load and stays
		// Instance.
		Assert.False(second);
		Assert.Same(first, SoundAudioSourcePlayer.Instance);
	}
}

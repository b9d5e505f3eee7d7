/*
 * Checks the level flow: ObjectivesManager setup and completion, checkpoints, cool-down and bomb
 * sites, blast ranges and the enemy attack on the player's home. Tests set GameConstants and
 * PlayerPrefs, build the scripts, step once, then feed trigger messages and time. GameConstants
 * fields such as plant, blast and plantBombCounter are flags shared by the scripts, so each test
 * sets those it depends on first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	/// <summary>
	/// Builds a manager with three objective text numbers, three hidden failure texts and hidden
	/// complete and failed panels. setup runs last, so a test can override any of these defaults.
	/// </summary>
	static ObjectivesManager Level(int level, int objectives, Action<ObjectivesManager> setup = null) => Make<ObjectivesManager>(m =>
	{
		m.level = level;
		m.objectivesToComplete = objectives;
		m.objectiveTextNos = new[] { 1, 2, 3 };
		m.soundManager = Sounds();
		m.levelCompletePanel = Obj("complete", false);
		m.levelFailedPanel = Obj("failed", false);
		m.levelFailedTexts = new[] { Obj("text0", false), Obj("text1", false), Obj("text2", false) };
		setup?.Invoke(m);
	});

	[Fact]
	public void CheckpointsCompleteTheLevelAndStoreIt()
	{
		// CompletedLevels starts at 2 with level 3 selected, so the stored value can be seen to
		// rise to 3.
		GameConstants.selectedLevel = 3;
		PlayerPrefs.SetInt("CompletedLevels", 2);
		var level = Level(3, 2);
		var player = Tagged("Player");
		var checkpoint = Make<DisableObject>(d => d.objectiveManager = level);
		var marker = Make<DisableOnlyObject>();
		var reveal = Make<ActiveFollowObject>(a => a.followObject = new[] { Obj("enemy", false), null });
		EngineHost.Step();
		// On its first frame the manager shows the first entry of objectiveTextNos and turns on
		// the game sound.
		Assert.Equal(1, GameConstants.objectiveTextNo);
		Assert.True(level.soundManager.gameSound.activeSelf);
		checkpoint.SendMessage("OnTriggerEnter", player);
		// Reactivating the checkpoint and entering it again still counts only once.
		checkpoint.gameObject.SetActive(true);
		checkpoint.SendMessage("OnTriggerEnter", player);
		marker.SendMessage("OnTriggerEnter", player);
		reveal.SendMessage("OnTriggerEnter", player);
		EngineHost.Step();
		// With one of two objectives done, the text moves to the second entry and the complete
		// panel stays hidden.
		Assert.Equal((1, 2, false), (Objectives, GameConstants.objectiveTextNo, level.levelCompletePanel.activeSelf));
		// The marker hides itself. The reveal shows its enemy, passes over the null entry in
		// followObject without failing, and hides itself.
		Assert.Equal((false, true, false), (marker.gameObject.activeSelf, reveal.followObject[0].activeSelf, reveal.gameObject.activeSelf));
		level.UpdateObjectiveCounter();
		EngineHost.Step();
		// The second objective completes the level: complete panel and sound on, game sound off,
		// and CompletedLevels raised to the selected level.
		Assert.Equal((true, true, false), (level.levelCompletePanel.activeSelf, level.soundManager.levelCompleteSound.activeSelf, level.soundManager.gameSound.activeSelf));
		Assert.Equal(3, PlayerPrefs.GetInt("CompletedLevels"));
	}

	[Fact]
	public void FailureShowsItsTextOnce()
	{
		GameConstants.selectedLevel = 1;
		var level = Level(1, 5);
		EngineHost.Step();
		// levelFailedTextNo 2 selects the third failure text; the others stay hidden.
		GameConstants.levelFailedTextNo = 2;
		ObjectivesManager.levelFailed = true;
		EngineHost.Step();
		Assert.Equal((true, false), (level.levelFailedTexts[2].activeSelf, level.levelFailedTexts[1].activeSelf));
		Assert.True(level.levelFailedPanel.activeSelf && level.soundManager.levelFailedSound.activeSelf);
		// Once hidden, the panel stays hidden on later frames, so the failure is shown only once.
		level.levelFailedPanel.SetActive(false);
		EngineHost.Step();
		Assert.False(level.levelFailedPanel.activeSelf);
	}

	[Fact]
	public void OnlyTheSelectedLevelRunsFromAFreshStartAndSetsOffItsBlast()
	{
		GameConstants.selectedLevel = 2;
		(ObjectivesManager.objectiveCounter, ObjectivesManager.levelFailed, GameConstants.plantBombCounter, GameConstants.blast) = (5, true, 3, false);
		PlayerPrefs.SetInt("CompletedLevels", 4);
		var other = Level(1, 1);
		var level = Level(2, 3, m => (m.bombsToPlant, m.blastAtObjective) = (2, 1));
		EngineHost.Step();
		// The manager whose level is not selected deactivates itself.
		Assert.False(other.gameObject.activeSelf);
		// bombsToPlant 2 is copied to toPlantBombsNo, and planting is switched on.
		Assert.Equal((0, false, 0, 2, true), (Objectives, ObjectivesManager.levelFailed,
			GameConstants.plantBombCounter, GameConstants.toPlantBombsNo, GameConstants.plant));
		Assert.False(GameConstants.blast);
		// blastAtObjective 1 sets the blast flag once the first objective is counted.
		level.UpdateObjectiveCounter();
		EngineHost.Step();
		Assert.True(GameConstants.blast);
		level.UpdateObjectiveCounter();
		level.UpdateObjectiveCounter();
		EngineHost.Step();
		Assert.True(level.levelCompletePanel.activeSelf);
		// Completing level 2 leaves CompletedLevels at 4, so a higher stored value is not lowered.
		Assert.Equal(4, PlayerPrefs.GetInt("CompletedLevels"));
	}

	[Fact]
	public void CoolDownZoneFillsItsTimerAndCountsOneObjective()
	{
		var timer = Obj("timer", false);
		timer.AddComponent<CoolDownSlider>().coolDownSlider = Obj("slider").AddComponent<Slider>();
		var zone = Make<CoolDown>(z => z.coolDown = timer);
		var car = Tagged("PlayerCar");
		// One stay message starts the timer. Staying 3 s and then leaving counts nothing, and the
		// timer is hidden again within 5 s.
		zone.SendMessage("OnTriggerStay", car);
		Assert.True(timer.activeSelf);
		EngineHost.Run(3);
		zone.SendMessage("OnTriggerExit", car);
		EngineHost.Run(5);
		Assert.Equal((0, false), (Objectives, timer.activeSelf));
		zone.SendMessage("OnTriggerStay", car);
		// A new stay with no exit counts the objective between 5.5 and 6.5 s, then hides both the
		// timer and the zone.
		EngineHost.Run(5.5f);
		Assert.Equal(0, Objectives);
		EngineHost.Run(1);
		Assert.Equal((1, false, false), (Objectives, timer.activeSelf, zone.gameObject.activeSelf));
	}

	[Fact]
	public void BombPlantedOnASiteBlastsAfterItsDelay()
	{
		GameConstants.plant = true;
		var player = Tagged("Player");
		var debris = Obj("debris");
		// The debris is at x 1 and the site's parent house is at x 2, so the blast pushes the
		// debris toward negative x.
		debris.transform.position = new Vector3(1, 0, 0);
		debris.AddComponent<Rigidbody>();
		var wall = Obj("wall").AddComponent<MeshRenderer>();
		var site = Make<Blast>(b =>
		{
			b.plant = Obj("plant", false);
			Obj("slider", parent: b.plant).AddComponent<Slider>();
			(b.bombMesh, b.bombImage, b.bomb, b.smoke) = (Obj("mesh", false), Obj("image"), Obj("bomb", false), Obj("smoke", false));
			b.blastingObjects = new[] { debris, null };
			b.toMakeRigidBodyObjects = new[] { Obj("roof") };
			b.toChangeMaterialsObjects = new[] { wall.gameObject };
			b.defaultMaterial = new Material();
			b.toActiveFire = new[] { Obj("fire", false) };
		}, before: g =>
		{
			g.AddComponent<BoxCollider>();
			g.AddComponent<AudioSource>();
			g.transform.SetParent(Obj("house").transform);
			g.transform.parent.position = new Vector3(2, 0, 0);
		});
		var marker = Make<BombPlantPosition>();
		var arrow = Obj("arrow", parent: marker.gameObject);
		EngineHost.Step();
		// Entering the marker hides its arrow child.
		marker.SendMessage("OnTriggerEnter", player);
		Assert.False(arrow.activeSelf);
		site.SendMessage("OnTriggerEnter", player);
		site.SendMessage("OnTriggerStay", player);
		// Entering and staying with an empty slider counts nothing.
		Assert.Equal(0, Objectives);
		site.plant.GetComponentInChildren<Slider>().value = 1;
		site.SendMessage("OnTriggerStay", player);
		// A full slider completes the plant: one objective, the bomb mesh shown and the site
		// collider disabled.
		Assert.Equal((1, true, false), (Objectives, site.bombMesh.activeSelf, site.GetComponent<BoxCollider>().enabled));
		GameConstants.blast = true;
		// With blast set, a second objective is counted by 6.9 s while the bomb is still hidden;
		// the bomb goes off between 6.9 and 7.1 s.
		EngineHost.Run(6.9f);
		Assert.Equal((2, false), (Objectives, site.bomb.activeSelf));
		EngineHost.Run(0.2f);
		Assert.Equal((true, 0.4f, true), (site.bomb.activeSelf, Time.timeScale, site.GetComponent<AudioSource>().isPlaying));
		Assert.True(debris.GetComponent<Rigidbody>().velocity.x < 0);
		Assert.NotNull(site.toMakeRigidBodyObjects[0].GetComponent<Rigidbody>());
		// The wall's material has red channel 0, while defaultMaterial keeps 1.
		Assert.Equal((0f, 1f), (wall.material.color.r, site.defaultMaterial.color.r));
		EngineHost.Run(1.3f);
		// 1.3 s later smoke and fire show and time runs at 1 again.
		Assert.Equal((true, true, 1f), (site.smoke.activeSelf, site.toActiveFire[0].activeSelf, Time.timeScale));
	}

	[Fact]
	public void FactoryBlastsOnceEverySiteHasItsBomb()
	{
		(GameConstants.plant, GameConstants.toPlantBombsNo, GameConstants.plantBombCounter) = (true, 2, 0);
		var player = Tagged("Player");
		FactoryBlast Site() => Make<FactoryBlast>(f =>
		{
			f.plant = Obj("plant");
			Obj("slider", parent: f.plant).AddComponent<Slider>().value = 1;
			(f.bombMesh, f.bombImage, f.position, f.afterEffects) = (Obj("mesh", false), Obj("image"), Obj("position"), Obj("after", false));
			(f.bomb, f.bomb1, f.toActiveFire, f.blastDelay) = (Obj("bomb", false), Obj("bomb1", false), new GameObject[0], 2);
		}, before: g =>
		{
			g.AddComponent<BoxCollider>();
			g.AddComponent<AudioSource>();
		});
		// Two sites match toPlantBombsNo 2.
		var (first, second) = (Site(), Site());
		var crate = Obj("crate");
		crate.AddComponent<BoxCollider>();
		var terrain = Obj("Terrain");
		terrain.AddComponent<BoxCollider>();
		EngineHost.Step();
		first.SendMessage("OnTriggerStay", player);
		// A second stay on the same site adds nothing to plantBombCounter.
		first.SendMessage("OnTriggerStay", player);
		Assert.Equal((1, true, 0), (GameConstants.plantBombCounter, GameConstants.plant, Objectives));
		second.SendMessage("OnTriggerStay", player);
		// The last bomb clears plant and counts one objective.
		Assert.Equal((2, false, 1), (GameConstants.plantBombCounter, GameConstants.plant, Objectives));
		GameConstants.blast = true;
		// With blastDelay 2, by 2.1 s two more objectives are counted, the second bomb shows and
		// time scale is 0.2.
		EngineHost.Run(2.1f);
		Assert.Equal((3, true, 0.2f), (Objectives, first.bomb1.activeSelf, Time.timeScale));
		// The crate gets a Rigidbody; the object named Terrain does not.
		Assert.Equal((true, false), (crate.GetComponent<Rigidbody>() != null, terrain.GetComponent<Rigidbody>() != null));
		EngineHost.Run(3);
		// Three seconds later the after effects show and time is back at 1.
		Assert.Equal((true, 1f), (first.afterEffects.activeSelf, Time.timeScale));
	}

	[Fact]
	public void StandingInBlastRangeWhenTheBlastIsSetFailsTheLevel()
	{
		GameConstants.blast = false;
		var range = Make<InBlastRange>();
		var companion = Tagged("CompanionAI");
		EngineHost.Step();
		range.SendMessage("OnTriggerEnter", companion);
		// Entering and leaving before the blast leaves nothing that fails the level later.
		range.SendMessage("OnTriggerExit", companion);
		GameConstants.blast = true;
		EngineHost.Step();
		Assert.False(ObjectivesManager.levelFailed);
		range.SendMessage("OnTriggerEnter", companion);
		EngineHost.Step();
		// Being inside the range while blast is set fails the level with text 2.
		Assert.Equal((true, 2), (ObjectivesManager.levelFailed, GameConstants.levelFailedTextNo));
		// A ClearPlayerInRange component clears inRange within one frame.
		Make<ClearPlayerInRange>();
		EngineHost.Step();
		Assert.False(GameConstants.inRange);
	}

	[Fact]
	public void EnemyAtHomeSetsItOnFireAndFailsTheLevel()
	{
		var fader = Make<Fading>(f => f.fadeOutTexture = new Texture2D(1, 1));
		var home = Make<BlastPlayerHome>(h => (h.blast, h.playerCam, h.fader) = (Obj("fire", false), Obj("camera"), fader));
		var (enemy, next) = (Tagged("Enemy"), Tagged("Enemy"));
		EngineHost.Run(2);
		// Before anything triggers, the fader keeps GUI alpha at 0.
		Assert.Equal(0f, GUI.color.a);
		home.SendMessage("OnTriggerEnter", enemy);
		// Only the first enemy is taken in and deactivated; the second stays active.
		home.SendMessage("OnTriggerEnter", next);
		Assert.Equal((false, true), (enemy.gameObject.activeSelf, next.gameObject.activeSelf));
		EngineHost.Run(2.1f);
		// About two seconds later the fire shows, the camera goes off and the screen is fully
		// faded.
		Assert.Equal((true, false, 1f), (home.blast.activeSelf, home.playerCam.activeSelf, GUI.color.a));
		EngineHost.Run(2);
		// Two seconds on, the alpha has dropped to about 0.1, checked to one decimal place.
		Assert.Equal(0.1f, GUI.color.a, 1);
		Assert.False(ObjectivesManager.levelFailed);
		EngineHost.Run(4);
		// Within 4 more seconds the level fails with text 4.
		Assert.Equal((true, 4), (ObjectivesManager.levelFailed, GameConstants.levelFailedTextNo));
	}
}

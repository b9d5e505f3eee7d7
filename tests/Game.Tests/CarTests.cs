/*
 * Drives the vehicle and car-collision scripts through EngineHost and checks what each does to
 * objectives, level failure, bodies and GameConstants. Each test builds its objects with the
 * SceneTest helpers and calls EngineHost.Step before sending any trigger or collision message with
 * SendMessage. It then advances time with EngineHost.Run. Objectives is compared with the number
 * of objectives counted. GameConstants and ObjectivesManager statics carry level state between
 * scripts, so tests set the ones they read before acting.
 */
using Invector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarTests : SceneTest
{
	/// <summary>
	/// Builds a car tagged EnemyAICar with an AudioSource and a one-waypoint spline path 100 units
	/// ahead on z; the car scripts look for these parts on the same object.
	/// </summary>
	static GameObject EnemyCar()
	{
		var car = Obj("car", tag: "EnemyAICar");
		car.AddComponent<SWS.splineMove>().waypoints = new[] { new Vector3(0, 0, 100) };
		car.AddComponent<AudioSource>();
		return car;
	}

	/// <summary>
	/// Levels 5, 7, 8 and 10 fail with the given text number. Level 6 does not fail: it counts one
	/// objective, lights both fires and plays the car's sound. levelFailedTextNo starts at -1, so a
	/// case that does not fail must leave it there.
	/// </summary>
	[Theory]
	[InlineData(5, 3)]
	[InlineData(6, -1)]
	[InlineData(7, 5)]
	[InlineData(10, 7)]
	[InlineData(8, 3)]
	public void EnemyCarAtItsDestinationStopsAndFailsOrCountsByLevel(int level, int failedText)
	{
		(GameConstants.selectedLevel, GameConstants.levelFailedTextNo) = (level, -1);
		var car = EnemyCar();
		var body = Obj("body", parent: car);
		// The fires sit two levels down, under left and right children of body, and start
		// inactive, so the level-6 case shows they are found and switched on.
		var fires = new[] { Obj("fire0", false, parent: Obj("left", parent: body)), Obj("fire1", false, parent: Obj("right", parent: body)) };
		var zone = Make<AICarReachedDestination>();
		EngineHost.Step();
		// The trigger argument is the car's own collider; the zone reaches the car object through
		// it.
		zone.SendMessage("OnTriggerEnter", car.AddComponent<BoxCollider>());
		float z = car.transform.position.z;
		EngineHost.Run(1);
		// The car's z is unchanged after a second of running, so reaching the zone stops its path;
		// the zone also deactivates itself.
		Assert.Equal((z, false), (car.transform.position.z, zone.gameObject.activeSelf));
		Assert.Equal((failedText, failedText >= 0, failedText < 0 ? 1 : 0), (GameConstants.levelFailedTextNo, ObjectivesManager.levelFailed, Objectives));
		Assert.Equal(failedText < 0, fires[0].activeSelf && fires[1].activeSelf && car.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void EnemyCarRammedAfterItsHitStopsExplodesAndCountsOnce()
	{
		var playerCar = new Collision(Tagged("PlayerCar"), Vector3.zero);
		var car = EnemyCar().AddComponent<EnemyAICar>();
		(car.tyres, car.expolision) = (new[] { Obj("tyre") }, Obj("explosion", false));
		EngineHost.Step();
		// While hitByPlayer is unset, ramming counts nothing.
		car.SendMessage("OnCollisionEnter", playerCar);
		Assert.Equal(0, Objectives);
		car.hitByPlayer = true;
		// Two collisions after hitByPlayer is set count only once, so a repeat hit adds nothing.
		car.SendMessage("OnCollisionEnter", playerCar);
		car.SendMessage("OnCollisionEnter", playerCar);
		Assert.Equal(1, Objectives);
		Assert.True(car.expolision.activeSelf);
		var (position, tyre) = (car.transform.position, car.tyres[0].transform.rotation);
		EngineHost.Run(1);
		// Neither the car's position nor its tyre's rotation changes over the next second:
		// movement and tyre spin both stop.
		Assert.Equal((position, tyre), (car.transform.position, car.tyres[0].transform.rotation));
	}

	[Fact]
	public void OnlyTheFirstRammedCarOfTheSceneCounts()
	{
		var playerCar = new Collision(Tagged("PlayerCar"), Vector3.zero);
		var path = EnemyCar().GetComponent<SWS.splineMove>();
		// Both cars share one path component, and each has an empty tyre list and its own inactive
		// explosion.
		EnemyCarRightHand Car() => Make<EnemyCarRightHand>(c => (c.moves, c.tyres, c.expolision) = (new[] { path }, new GameObject[0], Obj("explosion", false)),
			"EnemyAICar", g => g.AddComponent<AudioSource>());
		var (first, second) = (Car(), Car());
		EngineHost.Step();
		first.SendMessage("OnCollisionEnter", playerCar);
		second.SendMessage("OnCollisionEnter", playerCar);
		Assert.Equal(1, Objectives);
		// The first car disables itself after counting. The second stays enabled but neither
		// counts nor explodes.
		Assert.Equal((false, true), (first.enabled, second.enabled));
		Assert.Equal((true, false), (first.expolision.activeSelf, second.expolision.activeSelf));
		float z = path.transform.position.z;
		EngineHost.Run(1);
		// The shared path stops moving once the first car is rammed.
		Assert.Equal(z, path.transform.position.z);
	}

	[Fact]
	public void VictorsCarIsKnockedAsideAndCountsASecondLater()
	{
		var playerCar = Tagged("PlayerCar");
		var car = Make<VictorCarHitByPlayer>(c => c.tyres = new GameObject[0], before: g =>
		{
			g.AddComponent<SWS.splineMove>();
			g.AddComponent<AudioSource>();
		});
		EngineHost.Step();
		// The hit comes at relative velocity (0, 0, 10) and the body is at (0, 80, 400) straight
		// away, since AddForce changes velocity at once; the z part is 40 times the relative z.
		car.SendMessage("OnCollisionEnter", new Collision(playerCar, new Vector3(0, 0, 10)));
		var body = car.GetComponent<Rigidbody>();
		Assert.Equal(new Vector3(0, 80, 400), body.velocity);
		// The spline path component is gone by the next frame.
		EngineHost.Step();
		Assert.Null(car.GetComponent<SWS.splineMove>());
		// The objective arrives between 1.4 and 1.6 seconds after the hit, along with time scale
		// 0.6 and body mass 50.
		EngineHost.Run(1.4f);
		Assert.Equal(0, Objectives);
		EngineHost.Run(0.2f);
		Assert.Equal((1, 0.6f, 50f), (Objectives, Time.timeScale, body.mass));
	}

	[Fact]
	public void BarrierHitByThePlayerCarFallsLoose()
	{
		// The barrier starts kinematic, and AddForce ignores kinematic bodies, so the hit must
		// clear isKinematic before any push takes effect.
		var body = Make<BarrierHitByCar>(before: g => g.AddComponent<Rigidbody>().isKinematic = true).GetComponent<Rigidbody>();
		body.SendMessage("OnCollisionEnter", new Collision(Tagged("PlayerCar"), new Vector3(0, 0, 5)));
		Assert.False(body.isKinematic);
		// The z velocity ends equal to the collision's relative z velocity of 5.
		Assert.Equal(5, body.velocity.z);
	}

	[Fact]
	public void OnlyAFastPlayerCarDamages()
	{
		var victim = Make<DamageByCar>(d => d.damage = new Damage { value = 30 }, before: g => g.AddComponent<vCharacter>().currentHealth = 100);
		var car = Tagged("PlayerCar");
		var body = car.gameObject.AddComponent<Rigidbody>();
		// Speed 5 does no damage and speed 6 takes the full 30 points. The threshold lies between
		// them and is read from the player car's own body, since the collision's relative velocity
		// is zero.
		body.velocity = new Vector3(0, 0, 5);
		victim.SendMessage("OnCollisionEnter", new Collision(car, Vector3.zero));
		Assert.Equal(100, victim.GetComponent<vCharacter>().currentHealth);
		body.velocity = new Vector3(0, 0, 6);
		victim.SendMessage("OnCollisionEnter", new Collision(car, Vector3.zero));
		Assert.Equal(70, victim.GetComponent<vCharacter>().currentHealth);
		// The damage is marked as sent by the car's transform.
		Assert.Same(car.transform, victim.damage.sender);
	}

	[Fact]
	public void TearGasDamagesEveryTwoSecondsSpreadsAndEnds()
	{
		var gas = Make<DamageByTearGas>(g =>
		{
			(g.sendDamageTag, g.damageBytearGas, g.radiusMaxLimit, g.lifeTime) = ("Player", new Damage { value = 10 }, 5, 20);
			(g.smallSmoke, g.bigSmoke) = (Obj("small", false), Obj("big", false));
		}, before: g => g.AddComponent<SphereCollider>());
		var player = Tagged("Player");
		var character = player.gameObject.AddComponent<vCharacter>();
		character.currentHealth = 100;
		EngineHost.Step();
		// Two stay messages in the same frame take 10 points only once; the next 10 come after two
		// seconds.
		gas.SendMessage("OnTriggerStay", player);
		gas.SendMessage("OnTriggerStay", player);
		Assert.Equal(90, character.currentHealth);
		EngineHost.Run(2);
		gas.SendMessage("OnTriggerStay", player);
		Assert.Equal(80, character.currentHealth);
		// By 12 seconds both smokes show and the collider radius has grown past 1.
		EngineHost.Run(10);
		Assert.True(gas.smallSmoke.activeSelf && gas.bigSmoke.activeSelf);
		Assert.True(gas.GetComponent<SphereCollider>().radius > 1);
		// At 20 seconds, the lifeTime, the gas component converts to false because it has been
		// destroyed, and both smokes are hidden.
		EngineHost.Run(8);
		Assert.False(gas);
		Assert.False(gas.bigSmoke.activeSelf || gas.smallSmoke.activeSelf);
	}

	[Fact]
	public void DoorBreaksAtZeroHealthAndCountsOnce()
	{
		var bar = Obj("bar").AddComponent<Slider>();
		bar.value = 1;
		var door = Make<DoorDamageController>(d =>
		{
			(d.maxHealth, d.doorSounds) = (50, new[] { new AudioClip(), new AudioClip(), new AudioClip() });
			d.objectiveManager = Obj("level", false).AddComponent<ObjectivesManager>();
		}, before: g =>
		{
			g.AddComponent<AudioSource>();
			g.AddComponent<Rigidbody>().isKinematic = true;
			Obj("health", parent: g).AddComponent<v_SpriteHealth>().healthSlider = bar;
		});
		var (body, audio) = (door.GetComponent<Rigidbody>(), door.GetComponent<AudioSource>());
		EngineHost.Step();
		// 50 less 30 leaves 20 without death, and the first door sound is set on the AudioSource.
		door.SendMessage("TakeDamage", new Damage { value = 30 });
		Assert.Equal((20f, false), (door.currentHealth, door.isDead));
		Assert.Equal(0.7f, bar.value, 3);
		Assert.Same(door.doorSounds[0], audio.clip);
		door.SendMessage("TakeDamage", new Damage { value = 30 });
		door.SendMessage("TakeDamage", new Damage { value = 30 });
		// Three hits leave -10, showing health is not clamped at zero. Death slows time to 0.4 and
		// pushes the door along positive x.
		Assert.Equal((-10f, true, 0.4f), (door.currentHealth, door.isDead, Time.timeScale));
		Assert.True(body.velocity.x > 0);
		// The second door sound follows within 0.9 s. By 5.1 s one objective is counted, the door
		// is kinematic again and time runs at 1.
		EngineHost.Run(0.9f);
		Assert.Same(door.doorSounds[1], audio.clip);
		EngineHost.Run(4.2f);
		Assert.Equal((1, true, 1f), (Objectives, body.isKinematic, Time.timeScale));
	}

	[Fact]
	public void CarZoneOffersTheCarWhileThePlayerIsIn()
	{
		// Entering shows Change, hides the sign child and writes vehicleNo 2, the zone and its
		// companion child into GameConstants. Leaving reverses only the two objects.
		var zone = Make<DriveCar>(d => (d.vehicleNo, d.Change) = (2, Obj("change", false)));
		var (sign, companion) = (Obj("sign", parent: zone.gameObject), Obj("companion", parent: zone.gameObject));
		var player = Tagged("Player");
		zone.SendMessage("OnTriggerEnter", player);
		Assert.Equal((true, false, 2), (zone.Change.activeSelf, sign.activeSelf, GameConstants.vehicleNo));
		Assert.Same(zone.gameObject, GameConstants.carSide);
		Assert.Same(companion, GameConstants.carSideCompanion);
		zone.SendMessage("OnTriggerExit", player);
		Assert.Equal((false, true), (zone.Change.activeSelf, sign.activeSelf));
	}
}

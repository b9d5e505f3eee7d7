/*
 * Runs the zombie controller's states against a scene built by Zombie: a player at a chosen spot,
 * one meat location at x 10, and a zombie wired with named hash ids, sounds and speeds. Each test
 * runs the host for set times and then checks the state, animator flags, sound clip and manager
 * counters.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class ZombieTests : SceneTest
{
	static ZombieController Zombie(Vector3 player)
	{
		Obj("player", tag: "Player").transform.position = player;
		var meat = Obj("meat");
		meat.transform.position = new Vector3(10, 0, 0);
		Make<ZombieManager>(m => m.deadMeatLocations = new[] { meat.transform }, "ZombieManager");
		// Blood and antidote sit under this inactive holder, so they stay inactive templates, and
		// an Antidote found later by tag must be a new active object.
		var prefabs = Obj("prefabs", false);
		return Make<ZombieController>(z =>
		{
			z.hashIds = z.gameObject.AddComponent<ZombieHashIDs>();
			// Each hash id field is set to its own name, so animator parameters such as eat and
			// shout can be read back by those names.
			foreach (var id in typeof(ZombieHashIDs).GetFields()) id.SetValue(z.hashIds, id.Name);
			z.sounds = new Sounds();
			// Each sound gets a clip named after its field, so tests can check by reference which
			// clip the AudioSource holds.
			foreach (var clip in typeof(Sounds).GetFields()) clip.SetValue(z.sounds, new AudioClip { name = clip.Name });
			z.speeds = new Speeds { walk = 2, follow = 4, getHit = 1 };
			(z.bloodParticles, z.antidote, z.zombieDeathParticles, z.hitBox) = (new[] { Obj("blood", parent: prefabs) }, Obj("antidote", tag: "Antidote", parent: prefabs), Obj("death", false), new GameObject[0]);
			(z.radiusMaxLimit, z.radiusMaxLimitMargin, z.distanceTOAttack, z.maxHealth) = (10, 0.5f, 2, 100);
		}, "Enemy", g =>
		{
			g.AddComponent<NavMeshAgent>();
			g.AddComponent<ZombieSight>();
			g.AddComponent<Animator>();
			g.AddComponent<AudioSource>();
			g.AddComponent<SphereCollider>();
		});
	}

	[Fact]
	public void ZombieWalksToTheMeatAndEatsIt()
	{
		var zombie = Zombie(new Vector3(0, 0, 50));
		EngineHost.Run(1);
		Assert.Equal(ZombieState.walk, zombie.zombieState);
		// With walk speed 2 and the meat at x 10, one second of walking puts the zombie near x 2.
		Assert.Equal(2, zombie.transform.position.x, 1);
		Assert.Same(zombie.sounds.walk, zombie.GetComponent<AudioSource>().clip);
		zombie.SendMessage("OnTriggerEnter", Tagged("DeadMeat"));
		EngineHost.Step();
		Assert.Equal(ZombieState.eat, zombie.zombieState);
		Assert.True(zombie.GetComponent<Animator>().GetBool("eat"));
		EngineHost.Run(5);
		zombie.SendMessage("OnTriggerEnter", Tagged("Enemy"));
		EngineHost.Run(1);
		Assert.Equal(ZombieState.shout, zombie.zombieState);
	}

	[Fact]
	public void ZombieSeesThePlayerAfterFiveSecondsThenRoarsFollowsAndAttacks()
	{
		// The player starts 10 units from the origin, exactly radiusMaxLimit.
		var zombie = Zombie(new Vector3(6, 0, 8));
		var anim = zombie.GetComponent<Animator>();
		EngineHost.Run(4.9f);
		Assert.Equal(ZombieState.walk, zombie.zombieState);
		EngineHost.Run(0.2f);
		Assert.Equal(ZombieState.shout, zombie.zombieState);
		Assert.True(anim.GetBool("shout"));
		EngineHost.Run(1.5f);
		Assert.True(zombie.roared);
		Assert.False(zombie.GetComponent<SphereCollider>().enabled);
		Assert.Equal(ZombieState.follow, zombie.zombieState);
		EngineHost.Run(2);
		Assert.Equal(ZombieState.attack, zombie.zombieState);
		Assert.Equal((true, false), (anim.GetBool("attack"), anim.GetBool("follow")));
		var position = zombie.transform.position;
		EngineHost.Run(1);
		Assert.Equal(position, zombie.transform.position);
	}

	[Fact]
	public void HitsHurtTheZombieAndTheLastOneKillsIt()
	{
		(ZombieManager.deathCounter, ZombieManager.activeEnemiesCount) = (0, 1);
		// The manager counters set just above are static and not cleared by SceneTest, so this
		// test sets them itself.
		var zombie = Zombie(new Vector3(0, 0, 50));
		EngineHost.Step();
		zombie.SendMessage("TakeDamage", new Damage { value = 40, hitPosition = new Vector3(1, 1, 1) });
		Assert.Equal((60f, true, ZombieState.getHit), (zombie.currentHealth, zombie.damage, zombie.zombieState));
		Assert.Equal(new Vector3(1, 1, 1), zombie.transform.GetChild(0).position);
		EngineHost.Run(1.1f);
		Assert.False(zombie.damage);
		zombie.SendMessage("TakeDamage", new Damage { value = 60 });
		EngineHost.Step();
		// The second hit of 60 takes health from 60 to 0, so one death is counted and the active
		// count drops from 1 to 0.
		Assert.Equal((ZombieState.dead, 1, 0), (zombie.zombieState, ZombieManager.deathCounter, ZombieManager.activeEnemiesCount));
		Assert.Same(zombie.sounds.death, zombie.GetComponent<AudioSource>().clip);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Antidote"));
		EngineHost.Run(1);
		Assert.True(zombie.zombieDeathParticles.activeSelf);
		// Unity's bool conversion is false once an object is destroyed, so destruction falls
		// between 1 and 1.4 s after death.
		Assert.True(zombie);
		EngineHost.Run(0.4f);
		Assert.False(zombie);
		Assert.Equal(1, ZombieManager.deathCounter);
	}
}

/*
 * Checks small animation and trigger components by building each with Make, stepping or running
 * the engine host, and asserting on clips, objects and fields. The before hook adds an Animation
 * with named empty clips, so the clips already exist when the component wakes.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class MotionTests : SceneTest
{
	static void Clips(GameObject go, params string[] names)
	{
		var animation = go.AddComponent<Animation>();
		foreach (var name in names) animation.AddClip(new AnimationClip(), name);
	}

	[Fact]
	public void SmokingAlternatesItsClipsAndSmoke()
	{
		// Cigar smoke starts active and mouth smoke starts inactive, so each later assertion shows
		// a switch made by the component.
		var smoking = Make<AnimateSmoking>(a => (a.cigarSmoke, a.mouthSmoke) = (Obj("cigar"), Obj("mouth", false)), before: g => Clips(g, "007", "00711"));
		var anim = smoking.GetComponent<Animation>();
		EngineHost.Step();
		Assert.True(anim.IsPlaying("007"));
		Assert.False(smoking.cigarSmoke.activeSelf);
		// The run times add up: mouth smoke is on by 3 s, the second clip plays by 8 s, mouth
		// smoke is off by 9.1 s and cigar smoke is back by 10.1 s.
		EngineHost.Run(3);
		Assert.True(smoking.mouthSmoke.activeSelf);
		EngineHost.Run(5);
		Assert.True(anim.IsPlaying("00711"));
		EngineHost.Run(1.1f);
		Assert.False(smoking.mouthSmoke.activeSelf);
		EngineHost.Run(1);
		Assert.True(smoking.cigarSmoke.activeSelf);
	}

	[Fact]
	public void BarAnimationSetsItsClipSpeed()
	{
		var bar = Make<BarAnimation>(b => (b.animationName, b.animSpeed) = ("bar", 2), before: g => Clips(g, "bar"));
		EngineHost.Step();
		Assert.Equal(2, bar.GetComponent<Animation>()["bar"].speed);
	}

	[Fact]
	public void ShakePlaysAfterItsDelayAndQuietsWithSlowMotion()
	{
		var shake = Make<Shake>(before: g =>
		{
			Clips(g, "shake");
			g.AddComponent<AudioSource>().Play();
		});
		// The animation is still idle at 0.2 s but playing at 0.4 s, so its delayed start falls
		// between the two.
		EngineHost.Run(0.2f);
		Assert.False(shake.GetComponent<Animation>().isPlaying);
		EngineHost.Run(0.2f);
		Assert.True(shake.GetComponent<Animation>().isPlaying);
		// After one step the audio volume is expected to equal the new time scale, 0.6.
		Time.timeScale = 0.6f;
		EngineHost.Step();
		Assert.Equal(0.6f, shake.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void BasicIKPinsTheHandsOnlyWhileActive()
	{
		var hand = Obj("hand");
		hand.transform.position = new Vector3(1, 2, 3);
		var ik = Make<BasicIK>(i => (i.ikActive, i.rightHandObj) = (true, hand.transform), before: g => g.AddComponent<Animator>());
		var anim = ik.GetComponent<Animator>();
		EngineHost.Step();
		// The right hand takes the target's position at full weight, while the left hand keeps
		// weight 0.
		Assert.Equal((new Vector3(1, 2, 3), 1f, 0f), (anim.GetIKPosition(AvatarIKGoal.RightHand), anim.GetIKPositionWeight(AvatarIKGoal.RightHand), anim.GetIKPositionWeight(AvatarIKGoal.LeftHand)));
		ik.ikActive = false;
		EngineHost.Step();
		Assert.Equal(0, anim.GetIKPositionWeight(AvatarIKGoal.RightHand));
	}

	[Fact]
	public void TiresSpinFasterWithTheAgentsSpeed()
	{
		var tire = Make<TireRotation>();
		var car = Make<UpdateVehicleTiresRotation>(u => u.tires = new[] { tire }, before: g => g.AddComponent<NavMeshAgent>().SetDestination(new Vector3(0, 0, 100)));
		EngineHost.Run(0.04f);
		Assert.Equal(3.5f, tire.speedMultiplyer, 3);
		// 1 degree in the first frame, then 3.5.
		Assert.Equal(-System.Math.Sin(4.5 * System.Math.PI / 180), tire.transform.forward.y, 3);
		// After the stop the multiplier reads 0, yet the angle reaches 8 degrees, which is 4.5
		// plus one more 3.5-degree step.
		car.GetComponent<NavMeshAgent>().Stop();
		EngineHost.Run(0.04f);
		Assert.Equal(0, tire.speedMultiplyer);
		Assert.Equal(-System.Math.Sin(8 * System.Math.PI / 180), tire.transform.forward.y, 3);
	}

	[Fact]
	public void SpawnPointKnowsWhetherItIsSeen()
	{
		var spawn = Make<SpawnPoint>();
		// SendMessage calls the visibility callbacks directly, with no camera or renderer
		// involved.
		spawn.SendMessage("OnBecameVisible");
		Assert.True(spawn.becameVisible);
		spawn.SendMessage("OnBecameInvisible");
		Assert.False(spawn.becameVisible);
	}

	[Fact]
	public void CubeTriggerLogsOnlyForFinish()
	{
		var cube = Make<CheckCubeTrigger>();
		Assert.Contains("Finish it...", Logged(() => cube.SendMessage("OnTriggerStay", Tagged("Finish"))));
		// A collider with any tag other than Finish must produce no console output at all.
		Assert.Equal("", Logged(() => cube.SendMessage("OnTriggerStay", Tagged("Player"))));
	}
}

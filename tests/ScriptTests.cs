/*
 * Exercises the scripts through the stub engine: each test builds its objects, then sends Start
 * and Update or FixedUpdate by hand or calls a RAIN action's Start, Execute and Stop, and asserts
 * on the components the script touched. Door builds the collider frame that both door checks
 * share.
 */
using RAIN.Action;
using RAIN.Core;
using RAIN.Entities;
using RAIN.Entities.Aspects;
using UnityEngine;
using Xunit;

// Time and the scene are static: one class, so that the tests run one at a time, apart in space.
public class ScriptTests
{
	[Fact]
	public void BackgroundSoundPausesBeforeEachClip()
	{
		var ambient = new GameObject("ambient");
		var source = ambient.AddComponent<AudioSource>();
		var background = ambient.AddComponent<BackgroundSound>();
		background.sounds = new[] { new AudioClip { length = 1 }, new AudioClip { length = 1 } };
		background.minWait = background.maxWait = 2;
		ambient.SendMessage("Start");
		Time.time = 0;
		Time.deltaTime = 0.5f;
		// Half-second steps add exactly in binary, so the asserts fall at t 3.5, 4, 8 and 8.5: no
		// clip by 3.5, one at 4 that, being 1 long, has ended by 8, and the next one by 8.5.
		void Frames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Time.time += Time.deltaTime;
				ambient.SendMessage("Update");
			}
		}
		Frames(7);
		Assert.False(source.isPlaying);
		Frames(1);
		Assert.True(source.isPlaying);
		Assert.Contains(source.clip, background.sounds);
		Frames(8);
		Assert.False(source.isPlaying);
		Frames(1);
		Assert.True(source.isPlaying);
	}

	/// <summary>
	/// Places the frame at x 100 with a box collider and both clips but no AudioSource, so a caller
	/// that wants the door sound adds its own.
	/// </summary>
	static DoorAnimator Door(GameObject doorRotator)
	{
		var frame = new GameObject("frame");
		frame.transform.position = new Vector3(100, 0, 0);
		frame.AddComponent<BoxCollider>();
		var door = frame.AddComponent<DoorAnimator>();
		door.doorRotator = doorRotator;
		door.open_anim = new AnimationClip { name = "open" };
		door.close_anim = new AnimationClip { name = "close" };
		return door;
	}

	[Fact]
	public void DoorOpensAndCloses()
	{
		var rotator = new GameObject("door");
		var animation = rotator.AddComponent<Animation>();
		var door = Door(rotator);
		var sound = door.gameObject.AddComponent<AudioSource>();
		sound.clip = new AudioClip { length = 1 };
		door.gameObject.SendMessage("Start");
		door.toggleState();
		Assert.True(animation.IsPlaying("open") && sound.isPlaying && door.GetComponent<BoxCollider>().isTrigger);
		door.toggleState();
		Assert.True(animation.IsPlaying("close") && !door.GetComponent<BoxCollider>().isTrigger);

		// The second door drives an Animator instead of an Animation, and the test expects its
		// open bool to follow each toggle.
		var animator = new GameObject("door").AddComponent<Animator>();
		door = Door(animator.gameObject);
		door.gameObject.SendMessage("Start");
		door.toggleState();
		Assert.True(animator.GetBool("open"));
		door.toggleState();
		Assert.False(animator.GetBool("open"));
	}

	[Fact]
	public void MarkerMovesToTheGroundOnlyWithinRayLength()
	{
		var parent = new GameObject("parent");
		parent.transform.position = new Vector3(200, 5, 0);
		var marker = new GameObject("marker");
		marker.transform.parent = parent.transform;
		marker.transform.position = new Vector3(200, 4, 0);
		marker.transform.localScale = new Vector3(2, 2, 2);
		var drawInfinite = marker.AddComponent<DrawInfinite>();
		// The ground's top face is at y 0.5, 3.5 below the marker and 4.5 below its parent; the
		// test expects a ray length of 4 to leave the marker untouched and 10 to bring it down
		// onto that face.
		drawInfinite.rayLength = 4;
		var ground = new GameObject("ground");
		ground.transform.position = new Vector3(200, 0, 0);
		ground.AddComponent<BoxCollider>();
		marker.SendMessage("Start");
		marker.SendMessage("FixedUpdate");
		Assert.Equal(new Vector3(200, 4, 0), marker.transform.position);
		Assert.Equal(new Vector3(2, 2, 2), marker.transform.localScale);
		drawInfinite.rayLength = 10;
		marker.SendMessage("FixedUpdate");
		Assert.Equal(new Vector3(200, 0.5f, 0), marker.transform.position);
		Assert.Equal(new Vector3(9, 9, 9), marker.transform.localScale);
	}

	/// <summary>
	/// Enemy and player share y and z, so the distance is the x offset alone; a distance of exactly
	/// 2, equal to attackRange, is expected to hit and take 10 of 100 health, and 2.5 to miss.
	/// </summary>
	[Theory]
	[InlineData(2f, ActionResult.SUCCESS, 90)]
	[InlineData(2.5f, ActionResult.FAILURE, 100)]
	public void HurtPlayerHurtsWithinAttackRange(float distance, ActionResult result, int health)
	{
		var player = new GameObject("player");
		player.transform.position = new Vector3(300 + distance, 0, 0);
		var state = player.AddComponent<StateMachine>();
		state.health = 100;
		var enemy = new GameObject("enemy");
		enemy.transform.position = new Vector3(300, 0, 0);
		var ai = new AI { Body = enemy };
		ai.WorkingMemory.SetItem("damage", -10);
		ai.WorkingMemory.SetItem("attackRange", 2f);
		ai.WorkingMemory.SetItem("foundPlayer", new RAINAspect { Entity = new Entity { Form = player } });
		var hurtPlayer = new HurtPlayer();
		hurtPlayer.Start(ai);
		Assert.Equal(result, hurtPlayer.Execute(ai));
		hurtPlayer.Stop(ai);
		Assert.Equal(health, state.health);
	}

	[Fact]
	public void PlaySoundStartsTheBodysSound()
	{
		var ai = new AI { Body = new GameObject("enemy") };
		var sound = ai.Body.AddComponent<AudioSource>();
		// Time is not advanced, so a clip of length 1 still counts as playing in the stub's
		// isPlaying right after Execute.
		sound.clip = new AudioClip { length = 1 };
		Assert.Equal(ActionResult.SUCCESS, new PlaySound().Execute(ai));
		Assert.True(sound.isPlaying);
	}
}

// The hosts' part for one small scene: Unity's frames and messages, and RAIN's calls to its actions.
using System;
using RAIN.Core;
using RAIN.Entities;
using RAIN.Entities.Aspects;
using UnityEngine;

// Nothing runs frames here, so the host plays the engine: it sends Start once, then advances
// Time.time by deltaTime and sends Update, in that order, each frame.
var ambient = new GameObject("ambient");
var source = ambient.AddComponent<AudioSource>();
var background = ambient.AddComponent<BackgroundSound>();
background.sounds = new[] { new AudioClip { name = "wind", length = 2 }, new AudioClip { name = "birds", length = 3 } };
background.minWait = 1;
background.maxWait = 2;
ambient.SendMessage("Start");
Time.deltaTime = 0.1f;
// The loop's iterator copies this frame's source.isPlaying into wasPlaying, so a clip prints only
// on the frame it starts; at 0.1 a frame the loop runs about 150 frames, up to 15 seconds.
for (bool wasPlaying = false; Time.time < 15; wasPlaying = source.isPlaying)
{
	Time.time += Time.deltaTime;
	ambient.SendMessage("Update");
	// A clip that starts on the very frame the previous one ends is not printed, since isPlaying
	// never drops to false between them.
	if (source.isPlaying && !wasPlaying)
		Console.WriteLine($"ambient: {source.clip.name} at {Time.time:F1}s");
}

// The frame sits at x 30, clear of the ground box under the marker, and its AudioSource has no
// clip, so the stub's Play leaves it silent.
var rotator = new GameObject("door");
var animation = rotator.AddComponent<Animation>();
var frame = new GameObject("frame");
frame.transform.position = new Vector3(30, 0, 0);
var collider = frame.AddComponent<BoxCollider>();
frame.AddComponent<AudioSource>();
var door = frame.AddComponent<DoorAnimator>();
door.doorRotator = rotator;
door.open_anim = new AnimationClip { name = "open" };
door.close_anim = new AnimationClip { name = "close" };
frame.SendMessage("Start");
for (int i = 0; i < 2; i++)
{
	door.toggleState();
	Console.WriteLine($"door: {(animation.IsPlaying("open") ? "open" : "close")} plays, trigger {collider.isTrigger}");
}

// The marker sits 1 below its parent at y 5, and the ground box, 20 by 1 by 20 at the origin, has
// its top face at y 0.5.
var parent = new GameObject("parent");
parent.transform.position = new Vector3(0, 5, 0);
var marker = new GameObject("marker");
marker.transform.parent = parent.transform;
marker.transform.position = new Vector3(1, 4, 0);
marker.AddComponent<DrawInfinite>();
var ground = new GameObject("ground");
ground.transform.localScale = new Vector3(20, 1, 20);
ground.AddComponent<BoxCollider>();
marker.SendMessage("Start");
marker.SendMessage("FixedUpdate");
Console.WriteLine($"marker: at {marker.transform.position}, scale {marker.transform.localScale}");

var player = new GameObject("player");
var state = player.AddComponent<StateMachine>();
state.health = 100;
// The enemy stands at the origin, so with the player on the x axis the distance between them
// equals the player's x.
var ai = new AI { Body = new GameObject("enemy") };
ai.Body.AddComponent<AudioSource>().clip = new AudioClip { length = 1 };
ai.WorkingMemory.SetItem("damage", -10);
ai.WorkingMemory.SetItem("attackRange", 2f);
ai.WorkingMemory.SetItem("foundPlayer", new RAINAspect { Entity = new Entity { Form = player } });
Console.WriteLine($"enemy: PlaySound {new PlaySound().Execute(ai)}, playing {ai.Body.GetComponent<AudioSource>().isPlaying}");
var hurtPlayer = new HurtPlayer();
// Against attackRange 2, 1.5 lies within reach and 3 beyond it; each Execute is bracketed by Start
// and Stop, the order RAIN calls an action in.
foreach (var distance in new[] { 1.5f, 3f })
{
	player.transform.position = new Vector3(distance, 0, 0);
	hurtPlayer.Start(ai);
	Console.WriteLine($"enemy: HurtPlayer at {distance} {hurtPlayer.Execute(ai)}, health {state.health}");
	hurtPlayer.Stop(ai);
}

/*
 * A behavior-tree action that starts the AudioSource on the AI body and reports success at once,
 * without waiting for the sound to finish.
 */
using System;
using RAIN.Core;
using RAIN.Motion;
using RAIN.Perception;
using RAIN.Navigation;
using RAIN.Action;
using RAIN.BehaviorTrees;
using RAIN.Navigation.Graph;
using UnityEngine;
using RAIN.Entities.Aspects;
using RAIN.Navigation.NavMesh;

[RAINAction]
public class PlaySound : RAIN.Action.RAINAction
{
	public PlaySound()
	{
	}

	public override void Start(AI ai)
	{
		base.Start(ai);
	}
	
	public override ActionResult Execute(AI ai)
	{
		// Play restarts the current clip from its beginning if it is already playing.
		ai.Body.GetComponent<AudioSource>().Play();
		return ActionResult.SUCCESS;
	}
	
	public override void Stop(AI ai)
	{
		base.Stop(ai);
	}
}

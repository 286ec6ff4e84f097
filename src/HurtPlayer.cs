/*
 * A RAIN behavior-tree action that reads damage and attackRange from the AI's working memory when
 * it starts, then on each Execute damages the remembered player if the player is within range.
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
public class HurtPlayer : RAIN.Action.RAINAction
{
	private int damage;
	private float attackRange;
	
	public HurtPlayer()
	{
	}

	public override void Start(AI ai)
	{
		// These values are cached once at Start, so later changes in working memory only apply
		// after the action restarts.
		damage = ai.WorkingMemory.GetItem<int>("damage");
		attackRange = ai.WorkingMemory.GetItem<float>("attackRange");
		Debug.Log("damage"+damage+",attackrange"+ attackRange);
		base.Start(ai);
	}
	
	public override ActionResult Execute(AI ai)
	{
		
		var player = ai.WorkingMemory.GetItem<RAINAspect>("foundPlayer");
		// The test is inclusive: with attackRange 2, a distance of exactly 2.0 still counts as a
		// hit.
		if(Vector3.Distance(player.Entity.Form.GetComponent<Transform>().position,ai.Body.GetComponent<Transform>().position) <= attackRange){
			// The damage value goes to addHealth unchanged.
			player.Entity.Form.GetComponent<StateMachine>().addHealth(damage);
			return ActionResult.SUCCESS;
		}
		else return ActionResult.FAILURE;
	}
	
	public override void Stop(AI ai)
	{
		base.Stop(ai);
	}
}

// A plain stand-in for the RAIN AI plug-in that lets the scripts run here.
using System;
using System.Collections.Generic;
using RAIN.Core;
using UnityEngine;

namespace RAIN.Core
{
	public class AI
	{
		public GameObject Body;
		public WorkingMemory WorkingMemory = new();
	}

	public class WorkingMemory
	{
		readonly Dictionary<string, object> items = new();
		public T GetItem<T>(string itemName) => items.TryGetValue(itemName, out var item) ? (T)item : default;
		public void SetItem<T>(string itemName, T value) => items[itemName] = value;
	}
}

namespace RAIN.Action
{
	public enum ActionResult { RUNNING, SUCCESS, FAILURE }

	public class RAINActionAttribute : Attribute { }

	public abstract class RAINAction
	{
		public virtual void Start(AI ai) { }
		public abstract ActionResult Execute(AI ai);
		public virtual void Stop(AI ai) { }
	}
}

namespace RAIN.Entities
{
	public class Entity { public GameObject Form; }
}

namespace RAIN.Entities.Aspects
{
	public class RAINAspect { public Entity Entity; }
}

// Namespaces the scripts name: each holds a type, or a referencing assembly can't see it.
namespace RAIN.Motion { class Empty { } }
namespace RAIN.Perception { class Empty { } }
namespace RAIN.Navigation.Graph { class Empty { } }
namespace RAIN.Navigation.NavMesh { class Empty { } }
namespace RAIN.BehaviorTrees { class Empty { } }

// Stand-in for the RAIN AI package: only the calls the scripts make. The rig's working memory is a
// real key-value store; there are no behaviour trees, so nothing acts on it by itself.
using System.Collections.Generic;
using UnityEngine;

namespace RAIN.Core
{
	public class AIRig : MonoBehaviour
	{
		public AI AI = new AI();
	}

	public class AI
	{
		public bool IsActive = true;
		public WorkingMemory WorkingMemory = new WorkingMemory();
	}

	public class WorkingMemory
	{
		readonly Dictionary<string, object> items = new Dictionary<string, object>();
		public void SetItem<T>(string name, T value) { items[name] = value; }
		public T GetItem<T>(string name) { return items.TryGetValue(name, out object v) && v is T t ? t : default(T); }
	}
}

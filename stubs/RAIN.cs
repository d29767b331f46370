// Stand-in for the RAIN AI package: an AIRig on a child of the enemy holds the AI and its working
// memory; while the rig is on and "mMove" is set it walks its parent to "mTarget" at "mSpeed".
using System.Collections.Generic;
using UnityEngine;

namespace RAIN.Core
{
	public class AIRig : MonoBehaviour
	{
		public AI AI = new AI();

		void Update()
		{
			WorkingMemory m = AI.WorkingMemory;
			GameObject target = m.GetItem<GameObject>("mTarget");
			if (!m.GetItem<bool>("mMove") || !target || transform.parent == null)
				return;
			Transform body = transform.parent;
			Vector3 to = target.transform.position - body.position;
			to.y = 0;
			float step = Mathf.Clamp(m.GetItem<float>("mSpeed") * Time.deltaTime, 0, to.magnitude - 1);
			body.position += to.normalized * step;
		}
	}

	public class AI
	{
		public WorkingMemory WorkingMemory = new WorkingMemory();
	}

	public class WorkingMemory
	{
		readonly Dictionary<string, object> items = new Dictionary<string, object>();
		public void SetItem<T>(string name, T value) => items[name] = value;
		public T GetItem<T>(string name) => items.TryGetValue(name, out object v) ? (T)v : default;
	}
}

// Engine stand-in: the driver that does the engine's part. It keeps the scene, steps frames (Start,
// Update, Invoke and coroutines, physics contacts, LateUpdate, delayed destroys, one-frame input)
// and clears everything between runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		const double Epsilon = 1e-4;
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static double now;
		internal static bool loading;
		static int frame;

		/// <summary>Empties the scene, the stored prefabs, time, input and saved preferences.</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) go.DestroyNow();
			roots.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); contacts.Clear(); prefabs.Clear();
			now = 0; frame = 0; loading = false;
			Time.deltaTime = 0; Time.timeScale = 1;
			Input.mouseDown = false; Input.keyDown = KeyCode.None; Input.mousePosition = Vector3.zero;
			PlayerPrefs.DeleteAll();
			Application.LoadLevel("");
		}

		/// <summary>Builds a scene as a level load does: Awake and OnEnable run once all its objects exist.</summary>
		public static void Load(Action build)
		{
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject go in roots.ToArray()) go.Wake();
		}

		/// <summary>Stores an object, taken out of the scene, as the prefab that Resources.Load gives for the path.</summary>
		public static GameObject SetPrefab(string path, GameObject prefab)
		{
			RemoveRoot(prefab);
			return prefabs[path] = prefab;
		}

		/// <summary>A left-button press at the screen position during the next frame.</summary>
		public static void Click(Vector3 screenPosition) { Input.mousePosition = screenPosition; Input.mouseDown = true; }

		/// <summary>A key pressed during the next frame.</summary>
		public static void Press(KeyCode key) { Input.keyDown = key; }

		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Step(deltaTime);
		}

		public static void Step(float deltaTime = 0.02f)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour m in Scripts())
				if (!m.started && m.awoken && m.enabled && Live(m)) { m.started = true; m.Send("Start"); }
			foreach (MonoBehaviour m in Scripts())
				if (m.started && m.enabled && Live(m)) m.Send("Update");
			foreach (var call in invokes.OrderBy(i => i.due).ToArray())
				if (call.due <= now + Epsilon && invokes.Remove(call) && !call.owner.destroyed) call.owner.Send(call.method);
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.destroyed) coroutines.Remove(c);
				else if (c.wakeFrame <= frame && c.wakeAt <= now + Epsilon) { coroutines.Remove(c); Resume(c); }
			// Contacts are reported after Update here, and no FixedUpdate is ever sent; Unity runs
			// FixedUpdate and the physics step, with its contact messages, before Update.
			StepPhysics();
			foreach (MonoBehaviour m in Scripts())
				if (m.started && m.enabled && Live(m)) m.Send("LateUpdate");
			foreach (var d in destroys.ToArray())
				if (d.due <= now + Epsilon && destroys.Remove(d)) d.target.DestroyNow();
			Input.mouseDown = false;
			Input.keyDown = KeyCode.None;
		}

		static bool Live(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }

		static void StepPhysics()
		{
			List<Collider> all = Colliders();
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (a.gameObject == b.gameObject || (ra == null && rb == null) || ra == rb || a.destroyed || b.destroyed || !a.Overlaps(b))
						continue;
					touching.Add((a, b));
					bool first = !contacts.Contains((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						if (first) Contact(a, b, "OnTriggerEnter", b, a);
						Contact(a, b, "OnTriggerStay", b, a);
					}
					else if (first && ((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic))) Contact(a, b, "OnCollisionEnter", new Collision { collider = b }, new Collision { collider = a });
				}
			foreach (var (a, b) in contacts)
				if ((a.isTrigger || b.isTrigger) && !touching.Contains((a, b)) && all.Contains(a) && all.Contains(b) && !a.destroyed && !b.destroyed)
					Contact(a, b, "OnTriggerExit", b, a);
			contacts = touching;
		}

		/// <summary>Both sides get the message, disabled scripts too; each is told of the other.</summary>
		static void Contact(Collider a, Collider b, string message, object toA, object toB)
		{
			foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>()) m.Send(message, toA);
			foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>()) m.Send(message, toB);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay) { invokes.Add((owner, method, now + delay)); }
		internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && i.method == method); }

		internal static void Resume(Coroutine c)
		{
			if (c.owner.destroyed || !c.routine.MoveNext()) return;
			// Any yielded value other than WaitForSeconds, such as null or another coroutine,
			// resumes next frame; Unity makes a yielded coroutine wait until it finishes.
			c.wakeAt = c.routine.Current is WaitForSeconds w ? now + w.seconds : now;
			c.wakeFrame = frame + 1;
			coroutines.Add(c);
		}

		internal static void ScheduleDestroy(Object target, float delay) { destroys.Add((target, now + delay)); }

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		internal static bool IsRoot(GameObject go) { return roots.Contains(go); }

		/// <summary>Every object in the scene, parents before their children.</summary>
		public static List<GameObject> SceneObjects()
		{
			var list = new List<GameObject>();
			void Add(GameObject go) { list.Add(go); foreach (Transform t in go.transform.children) Add(t.gameObject); }
			foreach (GameObject go in roots) Add(go);
			return list;
		}

		static List<MonoBehaviour> Scripts()
		{
			return SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
		}

		internal static List<Collider> Colliders()
		{
			return SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Collider>()).Where(c => c.enabled).ToList();
		}
	}
}

// Engine stand-in: scripts, found and called by message name as the engine does, with Invoke and
// coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}

		internal void Wake()
		{
			if (awoken) return;
			awoken = true;
			Send("Awake");
			if (enabled && !destroyed) Send("OnEnable");
		}

		/// <summary>Calls the named message on this script's class or its base classes, private ones included.</summary>
		internal bool Send(string message, object arg = null)
		{
			MethodInfo method;
			lock (methods)
			{
				if (!methods.TryGetValue((GetType(), message), out method))
				{
					for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (m.Name == message && m.GetParameters().Length <= 1 && (method == null || m.GetParameters().Length == (arg == null ? 0 : 1)))
								method = m;
					methods[(GetType(), message)] = method;
				}
			}
			if (method == null) return false;
			try
			{
				object result = method.Invoke(this, method.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine) StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				// An exception thrown by a message reaches the caller here, unlike Unity, which
				// logs it and goes on calling other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.Resume(c);
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int wakeFrame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

// A stand-in for Unity's player loop and physics: the host calls Frame once a frame. It sends the
// scripts' Awake, Start and Update messages, moves Rigidbodies under gravity and sends
// OnTriggerEnter when a body's position enters a trigger's box.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class PlayerLoop
	{
		const BindingFlags Message = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static bool Alive(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

		// Runs one frame of the loaded scene, of the given length in seconds.
		internal static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			MonoBehaviour[] scripts = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour s in scripts)
				if (!s.awoken && Alive(s))
				{
					s.awoken = true;
					Send(s, "Awake");
				}
			foreach (MonoBehaviour s in scripts)
				if (s.awoken && !s.started && s.enabled && Alive(s))
				{
					s.started = true;
					Send(s, "Start");
				}
			foreach (MonoBehaviour s in scripts)
				if (s.started && s.enabled && Alive(s))
					Send(s, "Update");
			Physics(Time.deltaTime);
			Input.keysDown.Clear();
		}

		static void Physics(float dt)
		{
			Component[] live = GameObject.all.SelectMany(g => g.components).Where(Alive).ToArray();
			foreach (Rigidbody body in live.OfType<Rigidbody>())
			{
				if (!body.isKinematic)
				{
					body.velocity.y -= 9.81f * dt;
					body.transform.position = body.transform.position + body.velocity * dt;
				}
				foreach (BoxCollider trigger in live.OfType<BoxCollider>().Where(c => c.isTrigger))
				{
					Vector3 d = body.transform.position - trigger.transform.position;
					bool within = Math.Abs(d.x) <= trigger.size.x / 2 && Math.Abs(d.y) <= trigger.size.y / 2 && Math.Abs(d.z) <= trigger.size.z / 2;
					if (!within)
						body.inside.Remove(trigger);
					else if (body.inside.Add(trigger))
						foreach (MonoBehaviour s in body.gameObject.components.OfType<MonoBehaviour>().ToArray())
							Send(s, "OnTriggerEnter", trigger);
				}
			}
		}

		// As in Unity, an exception in a script is logged and the frame goes on.
		static void Send(MonoBehaviour script, string message, params object[] args)
		{
			try
			{
				script.GetType().GetMethod(message, Message)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + " in " + script.GetType().Name + "." + message + ": " + e.Message);
			}
		}
	}
}

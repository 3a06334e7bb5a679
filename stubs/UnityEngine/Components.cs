// Stand-in for Unity's built-in components, plain: Camera, Light, AudioSource, Animation (clips
// the host adds, each with a length), ParticleSystem, Rigidbody (velocity, forces), colliders and
// renderers with their enabled switch, and the contact Collision the host sends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		/// <summary>Every clip played with PlayOneShot, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }

		internal override Component Copy(GameObject owner)
		{
			AudioSource a = (AudioSource)base.Copy(owner);
			a.played = new List<AudioClip>();
			return a;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// Plain: the screen point taken as an offset from the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + position; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + (mode == ForceMode.Impulse ? force : force * 0.02f);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider { }

	public class BoxCollider2D : Collider { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
	}

	public class AnimationState
	{
		public string name;
		public float length, speed = 1;
		internal float time;
		internal bool playing;
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		/// <summary>A clip of this length in seconds; float.PositiveInfinity loops.</summary>
		public void AddClip(string name, float length)
		{
			states.Add(new AnimationState { name = name, length = length });
		}

		AnimationState State(string name) { return states.Find(s => s.name == name); }

		public bool Play(string name)
		{
			AnimationState s = State(name);
			if (s == null) return false;
			foreach (AnimationState o in states) o.playing = o == s && o.playing;
			if (!s.playing) s.time = 0;
			s.playing = true;
			return true;
		}

		public void CrossFade(string name) { Play(name); }

		public bool IsPlaying(string name)
		{
			AnimationState s = State(name);
			return s != null && s.playing;
		}

		public void Stop()
		{
			foreach (AnimationState s in states) s.playing = false;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states)
				if (s.playing)
				{
					s.time += deltaTime * s.speed;
					if (s.time >= s.length) s.playing = false;
				}
		}

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		internal override Component Copy(GameObject owner)
		{
			Animation a = (Animation)base.Copy(owner);
			a.states = states.ConvertAll(s => new AnimationState { name = s.name, length = s.length, speed = s.speed });
			return a;
		}
	}

	/// <summary>Marks a method that a PhotonView may call on the other copies of its object.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute { }
}

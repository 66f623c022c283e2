// A stand-in for the Unity engine: the built-in components that the scripts use, without physics, rendering or audio output.
using System.Collections.Generic;

namespace UnityEngine
{
	// No state machine: parameters are kept as set, and a trigger stays set.
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		internal override void Copied() => parameters = new Dictionary<string, object>(parameters);
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is true;
		// HOST: what the animation states would read.
		public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	// The one piece of physics: the ground is the plane y = 0.
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		public void Move(Vector3 motion)
		{
			if (!enabled) return;
			var p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			velocity = Time.deltaTime > 0 ? (p - transform.position) / Time.deltaTime : Vector3.zero;
			transform.position = p;
		}
	}

	// Orthographic, looking along +z, with a 16:9 screen.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var p = position - transform.position;
			return new Vector3(p.x / (2 * orthographicSize * 16f / 9f) + 0.5f, p.y / (2 * orthographicSize) + 0.5f, p.z);
		}
	}

	public class AudioClip : Object { }

	// Plays nothing: each one-shot is recorded.
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		// HOST: the clips played, with their volume.
		public List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();
		internal override void Copied() => played = new List<(AudioClip, float)>();
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add((clip, volumeScale));
	}

	public class CanvasGroup : Behaviour
	{
		public bool interactable = true;
	}
}

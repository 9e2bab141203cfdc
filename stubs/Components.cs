// Stand-in for the Unity engine: the built-in components and assets the game uses. Nothing is
// drawn or heard; each keeps what it would show or play, and NavMeshAgent really moves its object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object { }

	public class Texture : Object { }

	public class AnimationClip : Object { }

	public class AudioClip : Object { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class TrailRenderer : Component
	{
		public Material material;
		public float time, startWidth, endWidth;
		public bool enabled;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		// The name of the clip playing.
		public string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();

		public void CrossFade(string animation) => playing = animation;
		public void CrossFade(string animation, float fadeLength) => playing = animation;
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	// Moves its object straight towards the destination at speed, each frame.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, acceleration = 8;
		public bool updateRotation = true;
		public Vector3 velocity;
		Vector3 destination;
		public bool hasPath { get; private set; }
		public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return hasPath = true;
		}

		public void Stop() => ResetPath();

		public void ResetPath()
		{
			hasPath = false;
			velocity = Vector3.zero;
		}

		void Update()
		{
			if (!hasPath)
				return;
			Vector3 toGo = destination - transform.position;
			if (toGo.magnitude <= speed * Time.deltaTime)
			{
				transform.position = destination;
				ResetPath();
				return;
			}
			velocity = toGo.normalized * speed;
			transform.position = transform.position + velocity * Time.deltaTime;
			if (updateRotation)
				transform.rotation = Quaternion.LookRotation(new Vector3(velocity.x, 0, velocity.z));
		}
	}
}

// Stand-in for the Unity engine (not the engine itself): audio, animation and rendering components
// that hold what they are asked to play or show; no sound is heard and nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	/// <summary>A sound plays from Play or PlayOneShot until Stop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1, volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => isPlaying = true;
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>Plays one clip at a time, by name; Play() plays the first clip added.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : null;
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();

		public bool Play() => Play(states.Keys.FirstOrDefault());

		public bool Play(string animation)
		{
			if (animation == null || !states.ContainsKey(animation)) return false;
			playing = animation;
			return true;
		}
	}

	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	/// <summary>Holds its parameters and IK goals; no state machine runs.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly float[] positionWeights = new float[4], rotationWeights = new float[4];
		readonly Vector3[] positions = new Vector3[4];
		readonly Quaternion[] rotations = new Quaternion[4];
		float lookAtWeight;
		Vector3 lookAtPosition;

		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && (bool)value;
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out var value) ? (int)value : 0;

		public void SetLookAtWeight(float weight) => lookAtWeight = weight;
		public void SetLookAtPosition(Vector3 lookAtPosition) => this.lookAtPosition = lookAtPosition;
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) => positionWeights[(int)goal] = value;
		public float GetIKPositionWeight(AvatarIKGoal goal) => positionWeights[(int)goal];
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) => rotationWeights[(int)goal] = value;
		public float GetIKRotationWeight(AvatarIKGoal goal) => rotationWeights[(int)goal];
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => positions[(int)goal] = goalPosition;
		public Vector3 GetIKPosition(AvatarIKGoal goal) => positions[(int)goal];
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) => rotations[(int)goal] = goalRotation;
		public Quaternion GetIKRotation(AvatarIKGoal goal) => rotations[(int)goal];
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	/// <summary>The renderer works on its own copy of the material from the first set or get on.</summary>
	public class MeshRenderer : Component
	{
		public Material sharedMaterial;
		bool ownMaterial;

		public Material material
		{
			get
			{
				if (!ownMaterial && sharedMaterial != null) material = sharedMaterial;
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value == null ? null : new Material(value);
				ownMaterial = true;
			}
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;

		/// <summary>Nothing is drawn here; GUI.color keeps what the script set.</summary>
		public static void DrawTexture(Rect position, Texture2D image)
		{
		}
	}
}

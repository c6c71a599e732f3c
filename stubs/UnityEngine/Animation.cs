// Stand-in for the Unity engine: legacy clips (Animation) and state machines (Animator).
using System.Collections.Generic;

namespace UnityEngine {

	public class Animation : Behaviour {
		// clip lengths in seconds that the host sets; any other clip lasts 1 s
		public Dictionary<string, float> clips = new Dictionary<string, float>();
		string playing;
		float time;
		List<string> queued = new List<string>();

		public string clip { get { return playing; } }

		float length(string name) {
			return clips.ContainsKey(name) ? clips[name] : 1;
		}

		public bool Play(string animation) {
			if(playing != animation) time = 0;
			playing = animation;
			return true;
		}

		public void Stop(string name) {
			if(playing == name) playing = null;
		}

		public bool IsPlaying(string name) {
			return playing == name;
		}

		// starts when the current clip ends
		public void PlayQueued(string animation) {
			if(playing == null) Play(animation);
			else queued.Add(animation);
		}

		internal void step(float deltaTime) {
			if(playing == null) return;
			time += deltaTime;
			if(time < length(playing)) return;
			playing = null;
			if(queued.Count == 0) return;
			Play(queued[0]);
			queued.RemoveAt(0);
		}
	}

	// the states and transitions that the host gives an Animator; the first state is the entry
	public class RuntimeAnimatorController {
		internal class Transition {
			public string from, to, parameter;
			public bool value;
		}

		internal List<string> states = new List<string>();
		internal Dictionary<string, float> lengths = new Dictionary<string, float>();
		internal List<Transition> transitions = new List<Transition>();

		public void addState(string name, float length) {
			states.Add(name);
			lengths[name] = length;
		}

		// from null: from any state; parameter null: when the state's clip has ended
		public void addTransition(string from, string to, string parameter, bool value) {
			transitions.Add(new Transition { from = from, to = to, parameter = parameter, value = value });
		}
	}

	public struct AnimatorStateInfo {
		public int nameHash { get; internal set; }
	}

	public struct AnimatorTransitionInfo {
		public int nameHash { get; internal set; }
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string current;
		float time;
		RuntimeAnimatorController.Transition moving;
		float movingTime;

		public string state { get { return current ?? runtimeAnimatorController.states[0]; } }

		public static int StringToHash(string name) {
			int hash = 0;
			foreach(char c in name) hash = hash * 31 + c;
			return hash;
		}

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		// while a transition lasts, the current state is still the old one
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + state) };
		}

		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) {
			if(moving == null) return new AnimatorTransitionInfo();
			return new AnimatorTransitionInfo { nameHash = StringToHash("Base Layer." + state + " -> Base Layer." + moving.to) };
		}

		// a transition lasts 0.1 s; one from any state does not start again the state it leads to
		internal void step(float deltaTime) {
			time += deltaTime;
			if(moving != null) {
				movingTime += deltaTime;
				if(movingTime < 0.1f) return;
				current = moving.to;
				moving = null;
				time = 0;
			}
			foreach(RuntimeAnimatorController.Transition t in runtimeAnimatorController.transitions) {
				if(t.from == null ? t.to == state : t.from != state) continue;
				bool met = t.parameter == null ? time >= runtimeAnimatorController.lengths[state] : bools.ContainsKey(t.parameter) && bools[t.parameter] == t.value;
				if(!met) continue;
				moving = t;
				movingTime = 0;
				return;
			}
		}
	}

	public class ParticleSystem : Component {
		public float duration = 1;

		// nothing to draw: there is no renderer
		public void Play() {
		}
	}

	public class SkinnedMeshRenderer : Component {
		public Material material = new Material();
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class RequireComponent : System.Attribute {
		public RequireComponent(System.Type type) {
		}
	}
}

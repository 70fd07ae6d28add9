// Stand-in for the Unity engine (not rebuilt here): Animator. Float parameters move toward their targets with
// exponential damping; SetTrigger and Play enter the state of that name, which lasts a clip length (1 s) and then
// gives way to the default state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		const float ClipLength = 1f;

		/// <summary>The state the animator rests in (set by the scene builder, e.g. "MainIdle 0").</summary>
		public string defaultState = "";
		Dictionary<string, float> parameters = new Dictionary<string, float>();
		string state;
		float stateStart;

		/// <summary>Moves the parameter toward value: the gap shrinks by e^(-deltaTime/dampTime); no damping sets it.</summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			float current = GetFloat(name);
			parameters[name] = dampTime <= 0 ? value : value + (current - value) * (float)Math.Exp(-deltaTime / dampTime);
		}

		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? v : 0;

		public void SetTrigger(string name) => Play(name);

		public void Play(string stateName)
		{
			state = stateName;
			stateStart = Time.time;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (state != null && Time.time >= stateStart + ClipLength) state = null;
			return new AnimatorStateInfo { name = state ?? defaultState };
		}
	}
}

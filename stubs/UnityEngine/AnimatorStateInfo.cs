// Stand-in for the Unity engine (not rebuilt here): AnimatorStateInfo, the state an Animator is in.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string name;

		public bool IsName(string name) => name == this.name || name == "Base Layer." + this.name;
	}
}

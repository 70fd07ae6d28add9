// Stand-in for the Unity engine (not rebuilt here): Touch, one finger on the screen, and TouchPhase.
namespace UnityEngine
{
	public struct Touch
	{
		public Touch(TouchPhase phase, Vector2 deltaPosition) { this.phase = phase; this.deltaPosition = deltaPosition; }

		public TouchPhase phase { get; }
		public Vector2 deltaPosition { get; }
	}

	public enum TouchPhase { Moved }
}

// Stand-in for the Unity engine (not rebuilt here): the namespace UnityEngine.SocialPlatforms, imported by the game
// but not used; it needs one public type.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}

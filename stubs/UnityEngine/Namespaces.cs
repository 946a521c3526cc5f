// Stand-in for part of the Unity engine: namespaces the game's scripts import but use nothing from.
namespace UnityEngine.UI { internal static class UiNamespace { } }
namespace UnityEngine.SocialPlatforms { internal static class SocialPlatformsNamespace { } }
namespace UnityEngine.SocialPlatforms.Impl { internal static class SocialPlatformsImplNamespace { } }

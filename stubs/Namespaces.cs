// Stand-in namespaces that the game's files only name in `using` lines (UnityEngine.Networking, SocialPlatforms, Facebook.MiniJSON).
namespace UnityEngine.Networking
{
    internal static class Placeholder
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class Placeholder
    {
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    internal static class Placeholder
    {
    }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
    }
}

// Stand-in for the Unity engine's Facebook SDK package (Facebook.Unity): the scripts only import the namespace.
namespace Facebook.Unity
{
    public static class FB { }
}

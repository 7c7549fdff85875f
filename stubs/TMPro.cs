// Stand-in for the Unity engine's TextMesh Pro package (TMPro): the scripts only import the namespace.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour { }
}

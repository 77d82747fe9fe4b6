// Stand-in for Unity UI and TextMesh Pro: a button that can be locked, and a text that can be set.
namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.MonoBehaviour
	{
		public string text;
	}
}

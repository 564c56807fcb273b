// Stand-in for UnityEngine.UI's Text and Image: the values the scripts set, nothing drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text; }
	public class Image : MonoBehaviour { public float fillAmount = 1; }
}

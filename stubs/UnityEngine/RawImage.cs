// Stand-in for Unity's UI RawImage: shown or not, and the texture it would show.
namespace UnityEngine.UI
{
	public class RawImage : Behaviour
	{
		public Texture texture;
	}
}

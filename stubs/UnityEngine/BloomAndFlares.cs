// Stand-in for the Standard Assets image effect BloomAndFlares: it keeps enabled and bloomThreshold and draws nothing.
namespace UnityStandardAssets.ImageEffects
{
	public class BloomAndFlares : UnityEngine.MonoBehaviour
	{
		public float bloomThreshold = 0.5f;
	}
}

// Stand-in for Unity's Standard Assets: the camera image effects kept as behaviours with their
// values (nothing is rendered), the free-look camera rig as a behaviour, and the cross-platform
// input manager, which on a desktop reads the same axes as Input.
namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : UnityEngine.MonoBehaviour
	{
		public float blurSize = 3f;
	}

	public class NoiseAndScratches : UnityEngine.MonoBehaviour
	{
		public float grainIntensityMax = 1.8f;
	}
}

namespace UnityStandardAssets.Cameras
{
	public class FreeLookCam : UnityEngine.MonoBehaviour { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) { return UnityEngine.Input.GetAxis(name); }
	}
}

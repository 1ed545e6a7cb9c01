// Stand-in for the namespaces that the scripts name in a using and call nothing from:
// UnityEngine.SceneManagement and UnityEngine.Advertisements.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}

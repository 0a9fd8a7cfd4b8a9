using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives in the "Loading" scene. Callers set SceneName and load "Loading"; this then loads the
/// named scene.
/// </summary>
public class LoadingManager : MonoBehaviour {

	public static string SceneName;

	void Start () {
		SceneManager.LoadScene (SceneName);
	}
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// In the loading scene: loads the scene that sv_sLoadScene names once the loading indicator has
/// been seen.
/// </summary>
public class LoadSceneHandler : MonoBehaviour
{
	public float mf_delay = 2f;

	void Start()
	{
		Invoke("LoadNextScene", mf_delay);
	}

	void LoadNextScene()
	{
		SceneManager.LoadScene(StaticVariables.sv_sLoadScene);
	}
}

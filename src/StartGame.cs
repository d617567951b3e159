using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shows a loading message on LoadingText and loads the requested scene.
/// </summary>
public class StartGame : MonoBehaviour {
	public GameObject LoadingText;

	public void Test (string title, string message) {
		ShowText(title + "\n" + message);
		SceneManager.LoadScene("xflight");
	}

	public void callmenu (string scene, string message) {
		ShowText(message);
		SceneManager.LoadScene(scene);
	}

	void ShowText (string text) {
		if(LoadingText){
			LoadingText.GetComponent<Text>().text = text;
			LoadingText.SetActive(true);
		}
	}
}

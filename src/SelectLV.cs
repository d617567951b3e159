/*
 * Plays sound_bg at volume 0.8 on start when it is set, and quits on Escape. Each IMGUI frame
 * draws bg across the whole screen, plus a 100-pixel top-left "btn_gateo" button that plays a
 * click and loads the "selectlv" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectLV : MonoBehaviour
{
	public GUISkin skin;
	public AudioClip sound_btn;
	public AudioClip sound_bg;
	public Texture2D bg;
	
	void Start () 
	{
		if (sound_bg) 
		{
			GetComponent<AudioSource>().clip = sound_bg;
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume = 0.8f;
		}
	}
	
	void Update()
	{
		//	Android Back Key
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	void OnGUI()
	{
		GUI.skin = skin;
		
		if (bg)
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg);
		
		//	Main MODE
		if (GUI.Button(new Rect(0, 0, 100, 100), "", "btn_gateo")) 
		{
			GetComponent<AudioSource>().PlayOneShot(sound_btn);
			SceneManager.LoadScene("selectlv");
		}
	}
}

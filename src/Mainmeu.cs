/*
 * Main menu that draws a logo and three stacked buttons, each loading a named scene in single mode
 * so the menu scene is replaced. Start computes the button layout once from the screen size, and
 * OnGUI draws it on every GUI event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Mainmeu : MonoBehaviour {
	public GUISkin skin;
	private float iconX;
	private float iconY1;
	private float iconY2;
	private float iconY3;
	private float iconW;
	private float iconH;
	
	public Texture2D Logo;

  // Use this for initialization
  void Start () {


		// Buttons are half the screen wide and centred. The lower half minus 80 pixels is split
		// into three heights with 20-pixel gaps. On a 720-pixel-high screen, integer division
		// gives iconH 93, and the buttons start at 380, 493 and 606.
		iconW=(Screen.width)/2;
		iconX=(Screen.width)/2-((Screen.width)/2)/2;
		iconH=(Screen.height/2-80)/3;
		iconY1=(Screen.height/2)+20;
		iconY2=iconY1+iconH+20;

		iconY3=iconY2+iconH+20;
		
		Debug.Log("Screen width="+Screen.width);
		Debug.Log("iconX="+iconX);
		Debug.Log("iconW="+iconW);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void OnGUI() {
		if(skin){
			GUI.skin = skin;
		}
		GUI.skin.label.fontSize=Screen.height/10;
		GUI.skin.button.fontSize=Screen.height/10;
		
		// The logo is drawn at its native pixel size, centred horizontally, with its top 150
		// pixels above mid-screen.
		GUI.DrawTexture(new Rect((Screen.width/2) -(Logo.width/2),(Screen.height/2) -150,(Logo.width),(Logo.height) ), Logo );		
		

	//game mode
		if(GUI.Button(new Rect(iconX,iconY1,iconW,iconH),"Classic")){
			SceneManager.LoadScene("Classic",LoadSceneMode.Single);
		}

		if(GUI.Button(new Rect(iconX,iconY2,iconW,iconH),"Modern")){
			SceneManager.LoadScene("Modern",LoadSceneMode.Single);
		}
		
		if(GUI.Button(new Rect(iconX,iconY3,iconW,iconH),"Invasion")){
			SceneManager.LoadScene("Invasion",LoadSceneMode.Single);
		}
	}
}

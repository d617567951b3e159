/*
 * Fills the settings and upgrade screen from the static values held in MenuStart when the scene
 * starts. Start shows one of two control groups depending on MenuStart.setting_mode, sets the
 * title text, picks toggle sprites and level labels for the current fighter_type, and copies
 * stored ints into the two sliders. OnGUI then keeps the gold label in step with
 * MenuStart.game_score while in upgrade mode. TouchEvent changes the same MenuStart fields when
 * buttons are pressed, so the values shown here are what the last scene left behind.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SetupStart : MonoBehaviour
{		
	public GUISkin skin;
	public GameObject YReverse_But;
	public GameObject XReverse_But;
	public GameObject CType_But;
	public GameObject LStyle_But;
	public GameObject Slider;
	public GameObject vSlider;
	public GameObject PLV;
	public GameObject MLV;
	public GameObject LLV;
	public GameObject HLV;
	public GameObject TileText;
	public GameObject GoldenText;
	public GameObject S_MusicS;
	public GameObject S_XaxisS;
	public GameObject S_YaxisS;
	public GameObject S_CtypS;
	public GameObject S_SentS;
	public GameObject S_WepType;
	public GameObject U_XWingS;
	public GameObject U_FrigateS;
	public GameObject U_LaserS;
	public GameObject U_HeadSeekS;
	public GameObject U_GoldImage;
	public GameObject PlaneImg;
	public Sprite ctype1;
	public Sprite ctype2;
	public Sprite YROn;
	public Sprite YROf;
	public Sprite xwingimg;
	public Sprite ywingimg;
	public Sprite awingimg;
	public Sprite bwingimg;
	public Sprite falconimg;
	public Sprite laser0img;
	public Sprite laser1img;
	/// <summary>
	/// Scratch reference reused for each Text label written in turn; it holds no state between
	/// steps.
	/// </summary>
	Text instruction;
	Slider myslider;
	Slider vslider;
	
	/// <summary>
	/// Runs once when the scene loads; it only reads MenuStart and writes to UI objects, so every
	/// referenced GameObject must be assigned in the inspector.
	/// </summary>
	void Start ()
	{				
		//Setup group
		if (MenuStart.setting_mode == MenuStart.MODE_SETTINGS) {

			// The two group calls always get opposite flags, so only one group is visible at a
			// time.
			Setting_Group_Dsp (true);
			Upgrade_Group_Dsp (false);			

			instruction = TileText.GetComponent<Text>();
			instruction.text = "Settings";
		} else {

			Setting_Group_Dsp (false);
			Upgrade_Group_Dsp (true);		

			instruction = TileText.GetComponent<Text>();
			instruction.text = "Upgrade";
		}		

		// isctype1 of 1 shows ctype1; any other value, such as the 2 that TouchEvent sets, shows
		// ctype2.
		if (MenuStart.isctype1 == 1) {
			Image img = CType_But.GetComponent<Image>();  
			img.sprite = ctype1;			
		} else {
			Image img = CType_But.GetComponent<Image>();  
			img.sprite = ctype2;
		}	

		if (MenuStart.laser_style == 0) {
			Image img = LStyle_But.GetComponent<Image>();  
			img.sprite = laser0img;			
		} else {
			Image img = LStyle_But.GetComponent<Image>();  
			img.sprite = laser1img;
		}

		// Both reverse buttons use the same on and off sprites, YROn and YROf.
		if (MenuStart.isXReverse == 1) {
			Image img = XReverse_But.GetComponent<Image>();  
			img.sprite = YROn;			
		} else {
			Image img = XReverse_But.GetComponent<Image>();  
			img.sprite = YROf;
		}
		
		if (MenuStart.isYReverse == 1) {
			Image img = YReverse_But.GetComponent<Image>();  
			img.sprite = YROn;			
		} else {
			Image img = YReverse_But.GetComponent<Image>();  
			img.sprite = YROf;
		}
		
		
		// fighter_type selects which counter is shown: 1 to 4 use plane1_lv to plane4_lv, and any
		// other value, including 0, uses plane_lv. For example, plane2_lv of 7 shows " Lv 7/20",
		// while 20 or more shows "LV MAX". The laser and light labels below follow the same
		// mapping.
		instruction = PLV.GetComponent<Text>();		
		if (MenuStart.fighter_type == 1) {
			if (MenuStart.plane1_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.plane1_lv + "/20";
		} else if (MenuStart.fighter_type == 2) {
			if (MenuStart.plane2_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.plane2_lv + "/20";
		} else if (MenuStart.fighter_type == 3) {
			if (MenuStart.plane3_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.plane3_lv + "/20";
		} else if (MenuStart.fighter_type == 4) {
			if (MenuStart.plane4_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.plane4_lv + "/20";
		} else {
			if (MenuStart.plane_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.plane_lv + "/20";
		}
		
		
		// This level is shared by all fighters and caps at 10, not 20.
		instruction = MLV.GetComponent<Text>();
		if (MenuStart.base_lv >= 10)
			instruction.text = "LV MAX";
		else
			instruction.text = " Lv " + MenuStart.base_lv + "/10";
		
		instruction = LLV.GetComponent<Text>();
		if (MenuStart.fighter_type == 1) {
			if (MenuStart.laser1_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.laser1_lv + "/20";
		} else if (MenuStart.fighter_type == 2) {
			if (MenuStart.laser2_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.laser2_lv + "/20";
		} else if (MenuStart.fighter_type == 3) {
			if (MenuStart.laser3_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.laser3_lv + "/20";
		} else if (MenuStart.fighter_type == 4) {
			if (MenuStart.laser4_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.laser4_lv + "/20";
		} else {
			if (MenuStart.laser_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.laser_lv + "/20";
		}
		
		instruction = HLV.GetComponent<Text>();
		if (MenuStart.fighter_type == 1) {
			if (MenuStart.light1_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.light1_lv + "/20";
		} else if (MenuStart.fighter_type == 2) {
			if (MenuStart.light2_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.light2_lv + "/20";
		} else if (MenuStart.fighter_type == 3) {
			if (MenuStart.light3_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.light3_lv + "/20";
		} else if (MenuStart.fighter_type == 4) {
			if (MenuStart.light4_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.light4_lv + "/20";
		} else {
			if (MenuStart.light_lv >= 20)
				instruction.text = "LV MAX";
			else
				instruction.text = " Lv " + MenuStart.light_lv + "/20";
		}
		
		// Same fighter_type mapping as TouchEvent's select buttons: 1 ywing, 2 awing, 3 bwing, 4
		// falcon, and any other value xwing.
		if (MenuStart.fighter_type == 1) {
			Image img = PlaneImg.GetComponent<Image>();  
			img.sprite = ywingimg;			
		} else if (MenuStart.fighter_type == 2) {
			Image img = PlaneImg.GetComponent<Image>();  
			img.sprite = awingimg;			
		} else if (MenuStart.fighter_type == 3) {
			Image img = PlaneImg.GetComponent<Image>();  
			img.sprite = bwingimg;			
		} else if (MenuStart.fighter_type == 4) {
			Image img = PlaneImg.GetComponent<Image>();  
			img.sprite = falconimg;			
		} else {
			Image img = PlaneImg.GetComponent<Image>();  
			img.sprite = xwingimg;			
		}
		
		// The stored ints become the sliders' float values, so a saved 5 places the handle at 5.0.
		myslider = Slider.GetComponent<Slider>();
		myslider.value = MenuStart.control_sen;
		
		vslider = vSlider.GetComponent<Slider>();
		vslider.value = MenuStart.Effect_Volume;		
	}
	
	/// <summary>
	/// Sets all five upgrade objects to is_show together.
	/// </summary>
	void Upgrade_Group_Dsp (bool is_show)
	{
		if (is_show) {
			U_XWingS.SetActive (true);
			U_FrigateS.SetActive (true);
			U_LaserS.SetActive (true);
			U_HeadSeekS.SetActive (true);
			U_GoldImage.SetActive (true);
		} else {
			U_XWingS.SetActive (false);
			U_FrigateS.SetActive (false);
			U_LaserS.SetActive (false);
			U_HeadSeekS.SetActive (false);
			U_GoldImage.SetActive (false);
		}
	}
	
	/// <summary>
	/// Sets all six settings objects to is_show together.
	/// </summary>
	void Setting_Group_Dsp (bool is_show)
	{
		if (is_show) {
			S_MusicS.SetActive (true);
			S_XaxisS.SetActive (true);
			S_YaxisS.SetActive (true);
			S_CtypS.SetActive (true);
			S_SentS.SetActive (true);
			S_WepType.SetActive (true);
		} else {
			S_MusicS.SetActive (false);
			S_XaxisS.SetActive (false);
			S_YaxisS.SetActive (false);
			S_CtypS.SetActive (false);
			S_SentS.SetActive (false);
			S_WepType.SetActive (false);
		}
	}
	
	/// <summary>
	/// OnGUI can run several times per frame. The label is rewritten each time so that purchases in
	/// TouchEvent, which lower game_score without touching GoldenText, show up at once.
	/// </summary>
	void OnGUI ()
	{
		if (MenuStart.setting_mode == MenuStart.MODE_UPGRADE) {
			instruction = GoldenText.GetComponent<Text>();
			instruction.text = "" + MenuStart.game_score;
		}
	}
}

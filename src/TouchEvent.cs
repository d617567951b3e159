/*
 * Button and slider handlers for the menu and setup screens, all writing to the static fields of
 * MenuStart. Each handler first plays sound_btn through the AudioSource on this GameObject, so
 * that component must be present. Fighter selection and upgrade purchases are saved to PlayerPrefs
 * right away. The reverse, control type and laser style toggles, and the slider values, only
 * change memory until But_GoMenu_P saves them. The two navigation handlers set
 * MenuStart.setting_mode before loading "setupnew", which SetupStart.Start reads to choose its
 * group.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TouchEvent : MonoBehaviour
{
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
	public GameObject SelectXWing;
	public GameObject SelectYWing;
	public GameObject SelectAWing;
	public GameObject SelectBWing;
	public GameObject SelectFalcon;
	public GameObject XWingImg;
	public GameObject YWingImg;
	public GameObject AWingImg;
	public GameObject BWingImg;
	public GameObject FalconImg;
	public GameObject AllUI;
	public Sprite YROn;
	public Sprite YROf;
	public Sprite ctype1;
	public Sprite ctype2;
	public Sprite selectn;
	public Sprite selecty;
	public Sprite xwingimg;
	public Sprite ywingimg;
	public Sprite awingimg;
	public Sprite bwingimg;
	public Sprite falconimg;
	public Sprite laser0img;
	public Sprite laser1img;
	public AudioClip sound_btn;
	/// <summary>
	/// Scratch reference to whichever level label an upgrade handler is refreshing.
	/// </summary>
	Text instruction;
	
	public void Update ()
	{
	}
	
	/// <summary>
	/// Saves game_lv, then sets the mode before the scene load. MenuStart is static, so the mode
	/// survives the load and SetupStart.Start can read it.
	/// </summary>
	public void But_GoSetup_P ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		PlayerPrefs.SetInt ("game_lv", MenuStart.game_lv);
		MenuStart.setting_mode = MenuStart.MODE_SETTINGS;
		SceneManager.LoadScene("setupnew");		
	}
	
	/// <summary>
	/// Same as But_GoSetup_P, except the new scene opens in upgrade mode.
	/// </summary>
	public void But_GoUpgrade_P ()
	{		
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		PlayerPrefs.SetInt ("game_lv", MenuStart.game_lv);
		MenuStart.setting_mode = MenuStart.MODE_UPGRADE;
		SceneManager.LoadScene("setupnew");
	}
	
	/// <summary>
	/// Resets all five selection markers to selectn. Each select handler calls this before marking
	/// its own button, which leaves only one marker set.
	/// </summary>
	void Show_DisselectAllWingImg ()
	{
		Image img = SelectYWing.GetComponent<Image>();  
		img.sprite = selectn;
		img = SelectXWing.GetComponent<Image>();  
		img.sprite = selectn;
		img = SelectAWing.GetComponent<Image>();  
		img.sprite = selectn;
		img = SelectBWing.GetComponent<Image>();  
		img.sprite = selectn;
		img = SelectFalcon.GetComponent<Image>();  
		img.sprite = selectn;
	}
	
	/// <summary>
	/// Reassigns each of the five preview images its own sprite, so each handler shows the same
	/// five pictures whichever fighter was chosen.
	/// </summary>
	void ReDrawAllWing_Img ()
	{
		Image img = YWingImg.GetComponent<Image>();  
		img.sprite = ywingimg;
		img = XWingImg.GetComponent<Image>();  
		img.sprite = xwingimg;
		img = AWingImg.GetComponent<Image>();  
		img.sprite = awingimg;
		img = BWingImg.GetComponent<Image>();  
		img.sprite = bwingimg;
		img = FalconImg.GetComponent<Image>();  
		img.sprite = falconimg;
	}
	
	/// <summary>
	/// Each select handler marks its button and stores its fighter_type: XWing 0, YWing 1, AWing 2,
	/// BWing 3.
	/// </summary>
	public void But_SelectXWing ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		Show_DisselectAllWingImg ();
		Image img = SelectXWing.GetComponent<Image>();  
		img.sprite = selecty;
		
		ReDrawAllWing_Img ();
		
		// PlayerPrefs is written only when the value actually changes, so pressing the current
		// choice again saves nothing.
		if (MenuStart.fighter_type != 0) {
			
			MenuStart.fighter_type = 0;
			PlayerPrefs.SetInt ("fighter_type", MenuStart.fighter_type);
		}
	}
	
	public void But_SelectYWing ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		Show_DisselectAllWingImg ();
		Image img = SelectYWing.GetComponent<Image>();  
		img.sprite = selecty;
		
		ReDrawAllWing_Img ();
		
		if (MenuStart.fighter_type != 1) {
			
			MenuStart.fighter_type = 1; 
			PlayerPrefs.SetInt ("fighter_type", MenuStart.fighter_type);
		}
	}
	
	public void But_SelectAWing ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		Show_DisselectAllWingImg ();
		Image img = SelectAWing.GetComponent<Image>();  
		img.sprite = selecty;
		
		ReDrawAllWing_Img ();
		
		if (MenuStart.fighter_type != 2) {
			
			MenuStart.fighter_type = 2;
			PlayerPrefs.SetInt ("fighter_type", MenuStart.fighter_type);
		}
	}
	
	public void But_SelectBWing ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		Show_DisselectAllWingImg ();
		Image img = SelectBWing.GetComponent<Image>();  
		img.sprite = selecty;
		
		ReDrawAllWing_Img ();
		
		if (MenuStart.fighter_type != 3) {
			
			MenuStart.fighter_type = 3;
			PlayerPrefs.SetInt ("fighter_type", MenuStart.fighter_type);
		}
	}
	
	/// <summary>
	/// Saves the four toggles held in memory, reads both sliders if they are present, hides the UI
	/// and hands off to StartGame to load "mymenu".
	/// </summary>
	public void But_GoMenu_P ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		PlayerPrefs.SetInt ("isXReverse", MenuStart.isXReverse);
		PlayerPrefs.SetInt ("isYReverse", MenuStart.isYReverse);
		PlayerPrefs.SetInt ("isctype1", MenuStart.isctype1);
		PlayerPrefs.SetInt ("laser_style", MenuStart.laser_style);
		
		// A Unity null check, so screens without this slider skip this block.
		if (Slider) {
			float my_slider = Slider.GetComponent<Slider>().value;
			// Values outside 0 to 10 fall back to 5. The cast truncates, so 7.6 is stored as 7.
			if (my_slider < 0 || my_slider > 10) {
				my_slider = 5;
			}
			MenuStart.control_sen = (int)my_slider;
			PlayerPrefs.SetInt ("control_sen", MenuStart.control_sen);
		}
		
		if (vSlider) {
			float my_vslider = vSlider.GetComponent<Slider>().value;
			// The volume falls back to 8 when out of range.
			if (my_vslider < 0 || my_vslider > 10) {
				my_vslider = 8;
			}
			MenuStart.Effect_Volume = (int)my_vslider;
			PlayerPrefs.SetInt ("Effect_Volume", MenuStart.Effect_Volume);
		}
		
		if (AllUI)
			AllUI.SetActive (false);
		
		// Looks up StartGame by name on this same GameObject; callmenu is then called on that
		// result, so StartGame must be attached here.
		StartGame startgame = (StartGame)GetComponent ("StartGame");
		startgame.callmenu ("mymenu", "Loading....");
	}
	
	//p.s attch on slider	
	public void vSlider_Change ()
	{
		// Stores the truncated slider value, then calls Setup_Effect_Vol, then plays the click.
		// The value is not saved to PlayerPrefs here; But_GoMenu_P does that.
		Debug.Log ("v volume = " + vSlider.GetComponent<Slider>().value);
		MenuStart.Effect_Volume = (int)vSlider.GetComponent<Slider>().value;
		MenuStart.Setup_Effect_Vol ();
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
	}
	
	/// <summary>
	/// Flips isctype1 between 1 and 2. Any value other than 1 becomes 1.
	/// </summary>
	public void But_CtypeToggle_P ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		if (MenuStart.isctype1 == 1) {
			MenuStart.isctype1 = 2;
			// GetComponentsInChildren also returns the button's own Image, so the button and its
			// child images all change sprite.
			Image[] imgs = CType_But.GetComponentsInChildren<Image> ();
			foreach (Image img in imgs) {
				img.sprite = ctype2;
			}
		} else {
			MenuStart.isctype1 = 1;
			Image[] imgs = CType_But.GetComponentsInChildren<Image> ();
			foreach (Image img in imgs) {
				img.sprite = ctype1;
			}
		}		
	}
	
	/// <summary>
	/// Flips isXReverse between 1 and 0. Any value other than 1 becomes 1. It is saved later by
	/// But_GoMenu_P.
	/// </summary>
	public void But_XRToggle_P ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		if (MenuStart.isXReverse == 1) {
			MenuStart.isXReverse = 0;
			Image[] imgs = XReverse_But.GetComponentsInChildren<Image> ();
			foreach (Image img in imgs) {
				img.sprite = YROf;
			}
		} else {
			MenuStart.isXReverse = 1;
			Image[] imgs = XReverse_But.GetComponentsInChildren<Image> ();
			foreach (Image img in imgs) {
				img.sprite = YROn;
			}
		}		
	}
	
	/// <summary>
	/// Same toggle as But_XRToggle_P, applied to isYReverse and its own button.
	/// </summary>
	public void But_YRToggle_P ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		if (MenuStart.isYReverse == 1) {
			MenuStart.isYReverse = 0;
			Image[] imgs = YReverse_But.GetComponentsInChildren<Image> ();
			foreach (Image img in imgs) {
				img.sprite = YROf;
			}
		} else {
			MenuStart.isYReverse = 1;
			Image[] imgs = YReverse_But.GetComponentsInChildren<Image> ();
			foreach (Image img in imgs) {
				img.sprite = YROn;
			}
		}		
		
	}
	
	/// <summary>
	/// Buys one level for the selected fighter at 2000 score, up to level 20, using the same
	/// fighter_type to counter mapping as SetupStart. If the score is too low or the level is at
	/// 20, nothing changes, but the click still plays.
	/// </summary>
	public void But_Upgrade_P ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		if (MenuStart.fighter_type == 1) {
			// For example, with score 4500 and plane1_lv 19, the score becomes 2500, the level
			// becomes 20 and the label shows "LV MAX"; a further press then does nothing.
			if (MenuStart.game_score >= 2000 && MenuStart.plane1_lv < 20) {
				MenuStart.game_score -= 2000;
				MenuStart.plane1_lv++;
				PlayerPrefs.SetInt ("plane1_lv", MenuStart.plane1_lv);
				
				// Both the level and the lowered score are written, so a restart cannot keep one
				// change without the other.
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = PLV.GetComponent<Text>();
				if (MenuStart.plane1_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.plane1_lv + "/20";
			}
		} else if (MenuStart.fighter_type == 2) {
			if (MenuStart.game_score >= 2000 && MenuStart.plane2_lv < 20) {
				MenuStart.game_score -= 2000;
				MenuStart.plane2_lv++;
				PlayerPrefs.SetInt ("plane2_lv", MenuStart.plane2_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = PLV.GetComponent<Text>();
				if (MenuStart.plane2_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.plane2_lv + "/20";
			}
		} else if (MenuStart.fighter_type == 3) {
			if (MenuStart.game_score >= 2000 && MenuStart.plane3_lv < 20) {
				MenuStart.game_score -= 2000;
				MenuStart.plane3_lv++;
				PlayerPrefs.SetInt ("plane3_lv", MenuStart.plane3_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = PLV.GetComponent<Text>();
				if (MenuStart.plane3_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.plane3_lv + "/20";
			}
		} else if (MenuStart.fighter_type == 4) {
			if (MenuStart.game_score >= 2000 && MenuStart.plane4_lv < 20) {
				MenuStart.game_score -= 2000;
				MenuStart.plane4_lv++;
				PlayerPrefs.SetInt ("plane4_lv", MenuStart.plane4_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = PLV.GetComponent<Text>();
				if (MenuStart.plane4_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.plane4_lv + "/20";
			}
		} else {
			if (MenuStart.game_score >= 2000 && MenuStart.plane_lv < 20) {
				MenuStart.game_score -= 2000;
				MenuStart.plane_lv++;
				PlayerPrefs.SetInt ("plane_lv", MenuStart.plane_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = PLV.GetComponent<Text>();
				if (MenuStart.plane_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.plane_lv + "/20";
			}
		}
	}
	
	/// <summary>
	/// One shared level at 2000 score, capped at 10 instead of 20.
	/// </summary>
	public void But_Upgrade_S ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		if (MenuStart.game_score >= 2000 && MenuStart.base_lv < 10) {
			MenuStart.game_score -= 2000;
			MenuStart.base_lv++;
			PlayerPrefs.SetInt ("base_lv", MenuStart.base_lv);
			
			PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
			instruction = MLV.GetComponent<Text>();
			if (MenuStart.base_lv >= 10)
				instruction.text = "LV MAX";
			else	
				instruction.text = " Lv " + MenuStart.base_lv + "/10";
		}
	}
	
	/// <summary>
	/// Costs 3000 per level, up to level 20, for the selected fighter.
	/// </summary>
	public void But_Upgrade_L ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		// The branches are checked in the order 2, 3, 4, 1, but the mapping is the same as
		// elsewhere: 1 to 4 use laser1_lv to laser4_lv, and any other value uses laser_lv.
		if (MenuStart.fighter_type == 2) {
			if (MenuStart.game_score >= 3000 && MenuStart.laser2_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.laser2_lv++;
				PlayerPrefs.SetInt ("laser2_lv", MenuStart.laser2_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = LLV.GetComponent<Text>();
				if (MenuStart.laser2_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.laser2_lv + "/20";
			}
		} else if (MenuStart.fighter_type == 3) {
			if (MenuStart.game_score >= 3000 && MenuStart.laser3_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.laser3_lv++;
				PlayerPrefs.SetInt ("laser3_lv", MenuStart.laser3_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = LLV.GetComponent<Text>();
				if (MenuStart.laser3_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.laser3_lv + "/20";
			}
		} else if (MenuStart.fighter_type == 4) {
			if (MenuStart.game_score >= 3000 && MenuStart.laser4_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.laser4_lv++;
				PlayerPrefs.SetInt ("laser4_lv", MenuStart.laser4_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = LLV.GetComponent<Text>();
				if (MenuStart.laser4_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.laser4_lv + "/20";
			}
		} else if (MenuStart.fighter_type == 1) {
			if (MenuStart.game_score >= 3000 && MenuStart.laser1_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.laser1_lv++;
				PlayerPrefs.SetInt ("laser1_lv", MenuStart.laser1_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = LLV.GetComponent<Text>();
				if (MenuStart.laser1_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.laser1_lv + "/20";
			}
		} else {
			if (MenuStart.game_score >= 3000 && MenuStart.laser_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.laser_lv++;
				PlayerPrefs.SetInt ("laser_lv", MenuStart.laser_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = LLV.GetComponent<Text>();
				if (MenuStart.laser_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.laser_lv + "/20";
			}
		}
	}
	
	/// <summary>
	/// Same rules as But_Upgrade_L, applied to the light counters, at 3000 per level up to 20.
	/// </summary>
	public void But_Upgrade_H ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		if (MenuStart.fighter_type == 1) {
			if (MenuStart.game_score >= 3000 && MenuStart.light1_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.light1_lv++;
				PlayerPrefs.SetInt ("light1_lv", MenuStart.light1_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = HLV.GetComponent<Text>();
				if (MenuStart.light1_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.light1_lv + "/20";
			}
		} else if (MenuStart.fighter_type == 2) {
			if (MenuStart.game_score >= 3000 && MenuStart.light2_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.light2_lv++;
				PlayerPrefs.SetInt ("light2_lv", MenuStart.light2_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = HLV.GetComponent<Text>();
				if (MenuStart.light2_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.light2_lv + "/20";
			}
		} else if (MenuStart.fighter_type == 3) {
			if (MenuStart.game_score >= 3000 && MenuStart.light3_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.light3_lv++;
				PlayerPrefs.SetInt ("light3_lv", MenuStart.light3_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = HLV.GetComponent<Text>();
				if (MenuStart.light3_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.light3_lv + "/20";
			}
		} else if (MenuStart.fighter_type == 4) {
			if (MenuStart.game_score >= 3000 && MenuStart.light4_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.light4_lv++;
				PlayerPrefs.SetInt ("light4_lv", MenuStart.light4_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = HLV.GetComponent<Text>();
				if (MenuStart.light4_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.light4_lv + "/20";
			}
		} else {
			if (MenuStart.game_score >= 3000 && MenuStart.light_lv < 20) {
				MenuStart.game_score -= 3000;
				MenuStart.light_lv++;
				PlayerPrefs.SetInt ("light_lv", MenuStart.light_lv);
				
				PlayerPrefs.SetInt ("game_score", MenuStart.game_score);
				instruction = HLV.GetComponent<Text>();
				if (MenuStart.light_lv >= 20)
					instruction.text = "LV MAX";
				else
					instruction.text = " Lv " + MenuStart.light_lv + "/20";
			}
		}
	}
	
	/// <summary>
	/// Flips laser_style between 1 and 0; any value other than 1 becomes 1. SetupStart shows
	/// laser0img only for 0.
	/// </summary>
	public void But_LaserStyle ()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		
		if (MenuStart.laser_style == 1) {
			MenuStart.laser_style = 0;
			Image[] imgs = LStyle_But.GetComponentsInChildren<Image> ();
			foreach (Image img in imgs) {
				img.sprite = laser0img;
			}
		} else {
			MenuStart.laser_style = 1;
			Image[] imgs = LStyle_But.GetComponentsInChildren<Image> ();
			foreach (Image img in imgs) {
				img.sprite = laser1img;
			}
		}		
	}
}

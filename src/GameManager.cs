/*
 * Holds game-wide state in one lazily created object reached through GameManager.Instance. Because
 * that object sits in a static field of a plain class, its values persist across scene loads for
 * the life of the process. Drag reads and clears b1 to b5.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager
{
	//singleton instance
	static GameManager instance = null;

	//prevent direct object instanttiation
	GameManager()
	{
		
	}

	public static GameManager Instance
	{
		get
		{
			// The first read of Instance creates the object, so every later read returns that same
			// one.
			if(instance== null)
			{
				instance = new GameManager();
			}

			return instance;
		}
	}

	public int levels = 2;

	public List<int> usedvalues = new List<int>();

	/// <summary>
	/// Each flag starts true; Drag clears bN once sprite DN has faded in scene 1, and nothing in
	/// Drag sets them back to true.
	/// </summary>
	public bool b1 = true;

	public bool b2 = true;

	public bool b3 = true;

	public bool b4 = true;

	public bool b5 = true;

	public Vector3 v_LastPosition = Vector3.zero;

	public Vector3 v_CurrentPosition = Vector3.zero;
	
	public bool b_FirstTimeGame;
	
	public bool b_IsFirstTime;

	public int i_TruckNo = 1;
	public int i_TruckColorNo = 3;
	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;

	public string s_DialogObjectName = string.Empty;

	public bool b_ratingDialogShown;
	public bool b_OneDirtDone;
	public bool b_TwoDirtDone;
	public bool b_ThreeDirtDone;
	public bool b_FourDirtDone;
	public bool b_FiveDirtDone;
	public bool b_SixDirtDone;
	public bool b_DirstCompleted;
	
	public bool b_SecondTyreDone;
	public bool b_ThirdTyreDone;
	public bool b_FirstTyreDone;
	public bool b_AllTyreDone;
	
	public bool b_SoapFirstPos;
	public bool b_SoapCompleted;
	public bool b_SoapUpdateStopper;
	
	public bool b_WaterShowerDone;
	public bool b_WaterShowerFirst;
	public bool b_WaterCompleted;
	
	public bool b_TowelDone;
	public bool b_TowelCompleted;
	
	public bool b_ShinerDone;
	public bool b_ShinerCompleted;

	public bool b_CrackFirstDone;
	public bool b_CrackSecondDone;
	public bool b_AllCrackDone;

	public bool b_ExitDialogEnable;
	public bool b_BtnEnabled;
	
	public int i_SelectedSticker;
	public int i_SelectedAddon;
	public int i_SelectedLight;
	public int i_SelectedSmiley;
	public int i_SelectedBg;
	
	public float f_StickerX;
	public float f_StickerY;
	
	public float f_SmileyX;
	public float f_SmileyY;
	
	public float f_AddonX;
	public float f_AddonY;
	
	public float f_SoapDummyValue;
	public float f_ShowerDummyValue;

	public bool isCarrotEnabled;


	public GameObject HandObject;
	
	public bool click3,click4,end3,end4;
}

/*
 * Holds the game's shared state in one lazily created object that is not a MonoBehaviour: step
 * counters, completion flags for each cleaning or repair step, and the player's chosen vehicle,
 * colours and decorations. The static reference lives outside any scene, so these values carry
 * over between scene loads.
 */
using UnityEngine;

public class GameManager {

	private static GameManager instance;
	public int CoinMaking;
	/// <summary>
	/// The wrap scene raises this by one each time it reloads itself, and stops reloading once it
	/// reaches 2.
	/// </summary>
	public int CoinWrap;
	public int CoinStamping;
	public int CoinPack;
	public int Boxing;

	public bool b_FirstTimeGame;
	public bool b_IsFirstTime;  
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

	public bool CoinStamp=true;

	public bool b_SoapFirstPos;
	public bool b_SoapCompleted;
    public bool b_SoapUpdateStopper;
	public float f_SoapDummyValue;

	public bool b_WaterShowerDone;
	public bool b_WaterShowerFirst;
	public bool b_WaterCompleted;
	public float f_ShowerDummyValue;

	public bool b_TowelDone;
	public bool b_TowelCompleted;

	public bool b_ShinerCompleted;
	public bool b_ShinerDone;

	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;

	public bool b_CrackFirstDone;
	public bool b_CrackSecondDone;
	public bool b_AllCrackDone;

	public bool b_ExitDialogEnable;
	public bool b_BtnEnabled;

	//Application Finish Start//
	public int i_SelectedSticker,i_SelectedAddon,i_SelectedLight,i_SelectedSmiley,i_SelectedBg;
	public float f_StickerX,f_StickerY;
	public float f_SmileyX,f_SmileyY;
	public float f_AddonX,f_AddonY;

	//Application finish End//

	private GameManager()
	{

	}

	/// <summary>
	/// The object is created on the first read and the same one is returned after that. The private
	/// constructor means this getter is the only way to get one.
	/// </summary>
	public static GameManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new GameManager();
			}

			return instance;
		}
	}

	public int i_TruckNo = 1;
	public int i_TruckColorNo = 3;

	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;

	public bool isCarrotEnabled;

    public string s_DialogObjectName = string.Empty;

    /// <summary>
    /// A GameObject kept here outlives its scene, so after a scene change it may refer to a
    /// destroyed object, which Unity then compares equal to null.
    /// </summary>
    public GameObject HandObject;
}

/*
 * Sets up mobile ads once per app run. The first Start copies inspector values into static fields,
 * creates and shows a banner, loads an interstitial, initializes Unity Ads and caches a Chartboost
 * interstitial. The static show and hide methods rely on those statics, so Start must have run
 * first. A Unity Ads request falls back to the AdMob interstitial when no video is ready. Store
 * buttons do nothing while the exit dialog flag is set.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using ChartboostSDK;
using UnityEngine.Advertisements;


public class TsAdsManager : MonoBehaviour {

	#region Enumerations

	/// <summary>
	/// The enum values are turned into strings in Start and later compared by name, so renaming a
	/// member changes which branch runs.
	/// </summary>
	public enum AMPosition {Top,Bottom};
	
	public enum AccountName {JalvaNex,DorralorStudio,BrameFen,TalriZa,BrataLio,SelvaLin,RenbeBex};

	public enum GameType {Game2D,Game3D};

	#endregion

	[Space(20)]
	public AMPosition BannerPosition;

	[Space(20)]
	public AccountName GameAccount;

	[Space(20)]
	public GameType GameGenre;


	#region AdmobVariables

	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;

	[Space(8)]
	public string PSInterstitialID = string.Empty;

	[Space(8)]
	public string PSUnityID = string.Empty;

	[Space(20)]
	public string GooglePackage = string.Empty;


	[Header("Apple Ad Id's")]
	[Space(8)]
	public string APBannerID = string.Empty;

	[Space(8)]
	public string APInterstitialID = string.Empty;

	[Space(8)]
	public string APUnityID = string.Empty;

	[Space(8)]
	public string AppleURL = string.Empty;
	
	public bool IOSBannerTest;
	
	/// <summary>
	/// These statics are filled once and then shared by every static method after the first Start.
	/// </summary>
	private static string  AMBannerLoc = null;
	private static string  AMInterstitialLoc = null;
	private static string  AndroidUnityIDLoc = null;
	private static string  IOSUnityIDLoc = null;
	private static string AppleUrlLoc;
	private static string BannerPosLoc;
	private static string GooglePackageLoc;
	private static string AccountNameLoc;
	private static string GameGenreLoc;
	private static bool BannerTestLoc;

	/// <summary>
	/// The static flag means a TsAdsManager in a later scene skips setup and reuses the existing
	/// ads.
	/// </summary>
	public static  bool FirstTimeFlag;
	
	public static BannerView banner;

	public static InterstitialAd interstitial;
	
	#endregion
	
	#region Init

	void Start () {

		if(FirstTimeFlag == false){
			FirstTimeFlag = true;
			BannerPosLoc = BannerPosition.ToString();
			AccountNameLoc = GameAccount.ToString();
			GameGenreLoc = GameGenre.ToString();
			AMBannerLoc = PSBannerID;
				AMInterstitialLoc = PSInterstitialID;

						AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc = GooglePackage;

			InitializeAdmobBanner();
			InitializeAdmobInterstitial();
			InitializeUnityAds();
			InitializeChartboost();

		}
	}
	
	#endregion

	
	#region AdMobFunctions
	
	private static void InitializeAdmobBanner(){
		// Any value other than Top puts the banner at the bottom.
		if(BannerPosLoc.Equals("Top")){
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		}else{
		banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}
		banner.LoadAd(createAdRequest());
		// The banner is shown as soon as its load request is made.
		banner.Show();
	}

	public static void InitializeAdmobInterstitial(){
		interstitial = new InterstitialAd(AMInterstitialLoc);

		interstitial.LoadAd(createAdRequest());
	}

	public static void ShowAdmobInterstitial(){
		// An interstitial is shown once, so a new one is loaded for the next call.
		interstitial.Show();
		InitializeAdmobInterstitial();
	}

	private static AdRequest createAdRequest()
	{
		// Game2D marks requests as child-directed. Game3D and any other value get a plain request.
		if(GameGenreLoc.Equals("Game2D")){
			return new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
		}else if(GameGenreLoc.Equals("Game3D")){
			return new AdRequest.Builder().Build();
		}else{
			return new AdRequest.Builder().Build();
		}
	}


	public static void VisibleAdmob(){
		banner.Show();
	}
	
	public static void HideAdmob(){
		banner.Hide();
	}


	#endregion
	
	#region UnityVideoBanner
	

	public void InitializeUnityAds(){
		// Unity Ads is initialized only on platforms where it is supported.
		if(Advertisement.isSupported){
			Advertisement.Initialize(AndroidUnityIDLoc);
		}
	}
	
	public static void ShowUnityAd(){

		// If no Unity video is ready, the AdMob interstitial is shown and a new one is loaded.
		if(Advertisement.IsReady()){
		Advertisement.Show();
		}else{
			ShowAdmobInterstitial();
		}
	}

	#endregion
	
	
	#region Chartboost
	
	private void InitializeChartboost () {
		// The interstitial is cached at start so that ShowChartboost can display it later.
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	
	public static void ShowChartboost()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}
	
	#endregion
	
	#region Button methods
	
	public static void RateUs(){
		// An open exit dialog blocks opening the store page.
		if (GameManager.Instance.b_ExitDialogEnable == false) {
						Application.OpenURL ("market://details?id=" + GooglePackageLoc);
				}
	}

	public static void LoadMoreFun(){
		if (GameManager.Instance.b_ExitDialogEnable == false) {
		// The account is matched by its enum name, and each of the seven names opens its own
		// publisher search.
		if(AccountNameLoc.Equals("JalvaNex")) {
			Application.OpenURL("market://search?q=pub:Sample Publisher One");
		}else if(AccountNameLoc.Equals("DorralorStudio")) {
			Application.OpenURL("market://search?q=pub:Sample Publisher Two");
		}else if(AccountNameLoc.Equals("BrameFen")) {
			Application.OpenURL("market://search?q=pub:Sample Publisher Three");
		}else if(AccountNameLoc.Equals("TalriZa")) {
			Application.OpenURL("market://search?q=pub:Sample Publisher Four");
		}else if(AccountNameLoc.Equals("BrataLio")) {
			Application.OpenURL("market://search?q=pub:Sample Publisher Five");
		}else if(AccountNameLoc.Equals("SelvaLin")) {
			Application.OpenURL("market://search?q=pub:Sample Publisher Six");
		}else if(AccountNameLoc.Equals("RenbeBex")) {
			Application.OpenURL("market://search?q=pub:Sample Publisher Seven");
		}
	}
	}
	#endregion
}

/*
 * Runs a tapping game's economy and main screen. It loads saved progress, adds earnings every
 * second, sells units, upgrades and a tap upgrade, and resets the game for a level-up. Money lives
 * in static fields that addClick, the timed InvokeRepeating callbacks and the button handlers all
 * change. After each purchase the code saves through CryptoPlayerPrefs, then refreshes prices,
 * then rates from calculateRates, then saved scores, in that order. updateScene and
 * checkForAvailability poll Points to reveal items and blink menu buttons, a rewarded video starts
 * a 30-second boost, and opening the unit or upgrade menu counts toward an interstitial ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UIWidgets;


public class GameControl : MonoBehaviour {

	/// <summary>
	/// Money the player can spend. It is static, so the static addClick and every handler change
	/// the same value without needing an instance.
	/// </summary>
	public static float Points=0;
	/// <summary>
	/// PPC is the money per tap and CPER the money per one-second tick. loadData reads both, but
	/// Start's call to calculateRates replaces them with values computed from units and upgrades.
	/// </summary>
	public static float PPC;
	public static float CPER;
	/// <summary>
	/// Prestige raises earnings by Prestige percent in calculateRates and scales the default
	/// LevelUpCost. Each level-up adds 0.1 to it.
	/// </summary>
	public static float Prestige;
	public static float ClickLevel;
	public static float ClickCost;
	public static float PercentLevel;
	public static float PercentCost;
	public static float TotalUnits;
	public static float BaseAmt;

	/// <summary>
	/// Lifetime totals that clearAllPrefs carries across a level-up: money earned, taps, and ticks
	/// counted by addEarnings.
	/// </summary>
	public static float TotalPoints;
	public static int TotalClicks;
	public static int TotalTime;
	
	/// <summary>
	/// Points needed by levelMeUp and canLevelUp. On first load it defaults to one billion times
	/// Prestige.
	/// </summary>
	public static float LevelUpCost;

	public static int CurrentLevel;

	/// <summary>
	/// Set in Awake so other scripts can reach this scene's instance.
	/// </summary>
	public static GameControl Instance;

	public Text currentCash;
	public Text CashPerSecond;
	public Text CashPerClick;

	public Image Obj2Spawn;
	public Sprite unknown;

	public static bool isBoosting;
	/// <summary>
	/// Number of boostMe coroutines still waiting. The boost ends only when this count drops back
	/// to zero.
	/// </summary>
	int boostsRunning;
	public Image recordImage;
	public Sprite[] records;
	public Image noteLeft;
	public Image noteRight;
	public Image boostModeImg;

	//For loading Sprites
	[Header("Gameplay Canvas:")]
	public Canvas mainCanvas;
	public Canvas bgCanvas;

	public Image buyTapperUpgradeBtn;
	public Sprite[] tapperUpgradeImgs;

	public Image buyUpgradeLevelBtn;
	public Sprite[] levelUpgradeImgs;

	[Header("Canvas Used For Purchasing Units:")]
	public Canvas unit_canvas;
	public Image unitCanvasBtn;
	public Dialog unitDialog;
	public Text unitInfoTitle;
	public Text unitInfoText;
	
	public Image exitUnits;
	public Sprite available;
	public Sprite unavailable;
	//Purchase Buttons
	public Image[] unit_purchase_buttons;
	//Unit Icons
	public Image[] unit_icons_images;
	public Image[] unit_bgs;
	public Text[] unit_costs;
	public Text[] unit_owned;
	public Text[] unit_titles;
	//for info display
	public string[] unit_names;
	public string[] unit_info;
	public Sprite[] unit_icons;
	/// <summary>
	/// A unit's flag is set once that unit has been affordable or owned. updateScene then shows its
	/// real icon, and UnitIconClick opens its info. disableUntilLoaded clears every flag at load;
	/// upgrade_available works the same way for upgrades.
	/// </summary>
	public bool[] unit_available;

	[Header("Canvas Used For Upgrading Units:")]
	public Canvas upgrade_canvas;
	public Image upgradeCanvasBtn;
	public Dialog UpgradeDialog;
	public Text upgradeInfoTitle;
	public Text upgradeInfoText;
	
	public Image exitUpgrades;
	//Purchase Buttons
	public Image[] upgrade_purchase_buttons;
	//Unit Icons
	public Image[] upgrade_icons_images;
	public Image[] upgrade_bgs;
	public Text[] upgrade_costs;
	public Text[] upgrade_owned;
	public Text[] upgrade_titles;
	//for info display
	public string[] upgrade_names;
	public string[] upgrade_info;
	public Sprite[] upgrade_icons;
	public bool[] upgrade_available;

	[Header("Clicker Upgrade Canvas")]
	public Canvas clickerUpgradeCanvas;
	public Image purchaseClickerUpgradeBtn;
	public Text tapperUpgradeCostText;
	/// <summary>
	/// Price of the next tap upgrade. Each purchase multiplies it by 11.
	/// </summary>
	private float tapperUpgradeCost;
	/// <summary>
	/// Multiplier on the per-tap rate. It starts at 1 and rises by 0.125 with each tap upgrade.
	/// </summary>
	private float TapperBooster;

	[Header("Level Upgrade Canvas")]
	public Canvas levelUpgradeCanvas;
	public Image purchaseLevelUpgradeBtn;
	public Sprite canPurchaseLvlUpSprite;

	[Header("Info Canvas")]
	public Canvas infoCanvas;
	public Text totalTapsText;
	public Text totalCashText;
	public Text totalTimeText;
	public Text currentLevelText;

	[Header("MISC:")]
	public Sprite[] dollars;
	public Image mainUnitsBtn;
	public Sprite[] UnitBtns;
	public Image mainUpgradesBtn;
	public Sprite[] UpgradeBtns;

	public Sprite[] levelUpBtns;
	/// <summary>
	/// Each flag stays true while its item is affordable. This lets checkForAvailability reset the
	/// button sprite just once, when the item stops being affordable.
	/// </summary>
	public bool a_unit;
	public bool a_upgrade;
	public bool a_clicker;
	public bool a_level;
	public bool allUnitsPurchased;

	[Header("GameCenter:")]
	public string[] achievements;
	public Image leaderboardsImg;
	public Image achievementsImg;


	//Gamecenter Showing
	public static bool gpShowing;
	
	/// <summary>
	/// Sets up the ad and game-service plugins. CacheNew is hooked to the interstitial-finished
	/// event so a new ad is cached after each one is shown. OnV4VCResult receives the results of
	/// rewarded videos.
	/// </summary>
	void Initialize(){
		AdColony.Configure("version:1.0,store:google","YOUR_ADCOLONY_APP_ID",new string[]{"YOUR_ADCOLONY_ZONE_ID"});

		Prime31.PlayGameServices.attemptSilentAuthentication();

		// optional: set toast position and margins
		Prime31.PlayGameServices.setToastSettings( Prime31.GPGToastPlacement.Top );
		Prime31.PlayGameServices.setWelcomeBackToastSettings( Prime31.GPGToastPlacement.Top, 0 );
		Prime31.PlayGameServices.setAchievementToastSettings( Prime31.GPGToastPlacement.Top, 0 );

		Prime31.ChartboostAndroid.init( "YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", false );
		Prime31.ChartboostAndroid.setImpressionsUseActivities( true );
		
		
		Prime31.ChartboostAndroid.cacheInterstitial( "A" );
	
		Prime31.ChartboostAndroidManager.didFinishInterstitialEvent += CacheNew;
		

		AdColony.OnV4VCResult=OnV4VCResult;

	}

	void Start ()
	{
		
		Initialize();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		gpShowing=false;
		// A boost still running when the scene was reloaded ended with the old scene.
		isBoosting=false;

		noteLeft.enabled=false;
		noteRight.enabled=false;
		boostModeImg.enabled=false;

		purchaseClickerUpgradeBtn.enabled=false;

		// loadData must run before the refresh calls below, because those calls read Prestige,
		// TapperBooster and the other loaded values.
		loadData();
		// Earnings, the scene refresh and saving each run once per second from the moment the game
		// starts. The availability checks wait one second and then repeat every half second. The
		// leaderboard score is submitted and the achievements are checked every 10 seconds.
		InvokeRepeating("addEarnings",0f,1);
		InvokeRepeating("updateScene",0f,1f);
		InvokeRepeating("updateScores",0f,1);
		InvokeRepeating("checkForAvailability",1f,0.5f);
		InvokeRepeating("updateGameCenterScore",10f,10f);
		InvokeRepeating("achievementCheck",10f,10f);

		updatePrices();
		updateScene();
		// Recomputes CPER and PPC from the current unit and upgrade data, replacing the values
		// that were loaded.
		calculateRates();
		setUnitMenu();

	}
		
	/// <summary>
	/// Caches interstitial A again after one finishes, so the next show request has an ad ready.
	/// Both event arguments are ignored.
	/// </summary>
	void CacheNew(string data1, string data2)
	{
		Prime31.ChartboostAndroid.cacheInterstitial( "A" );

	}
	

	/// <summary>
	/// Toggles the leaderboard and achievement buttons. If the player is not signed in, it first
	/// tries a silent sign-in. When showing the buttons, it also submits the current total and
	/// level and reloads the service data.
	/// </summary>
	public void clickedGameCenterIcon()
	{
		


		if(!Prime31.PlayGameServices.isSignedIn()){
			
			Prime31.PlayGameServices.attemptSilentAuthentication();
			
		}
		


		if(gpShowing){
			achievementsImg.enabled=false;
			leaderboardsImg.enabled=false;
			gpShowing=false;
		}else{
			achievementsImg.enabled=true;
			leaderboardsImg.enabled=true;
			

			updateGameCenterScore();
			updateGameCenterLevel();

			Prime31.PlayGameServices.reloadAchievementAndLeaderboardData();
			Prime31.PlayGameServices.getLocalPlayerInfo();
			gpShowing=true;

		}
		

	}

	public void clickedLeaderboards()
	{
		Prime31.PlayGameServices.showLeaderboards();

	}
	
	public void clickedAchievements()
	{
		Prime31.PlayGameServices.showAchievements();

	}

	void updateGameCenterScore()
	{

		// The cast to long drops the fraction, so 1234.9 is submitted as 1234. This runs every 10
		// seconds and after every purchase.
		Prime31.PlayGameServices.submitScore( "YOUR_LEADERBOARD_ID_TOP_EARNERS",(long) TotalPoints, "Top Earners" );

	}
	void updateGameCenterLevel(){
		

		Prime31.PlayGameServices.submitScore( "YOUR_LEADERBOARD_ID_TOP_LEVEL",(long) CurrentLevel, "Top Level" );
	}

	void updateGameCenterAchievement(string achv,float percent)
	{
		
	}
	

	void showGameCenter()
	{
		
	}


	/// <summary>
	/// Offers a rewarded video only when one is ready. The reward arrives later through
	/// OnV4VCResult.
	/// </summary>
	public void watchVideoClicked()
	{
	
			if (AdColony.IsV4VCAvailable ("YOUR_ADCOLONY_ZONE_ID")) 
			{
				AdColony.OfferV4VC (true, "YOUR_ADCOLONY_ZONE_ID");

		
			} 
			else
			{
			
				
			}
	}

	/// <summary>
	/// Each successful view starts its own boost. The name and amount arguments are not used.
	/// </summary>
	void OnV4VCResult(bool success, string name, int amount)
	{
		if (success)
		{
			
			StartCoroutine(boostMe());
		}
		else
		{
			
		}

	}

	/// <summary>
	/// Raises earnings by 15% for 30 seconds. During the boost it shows the boost images, switches
	/// the record to records[1] and drops the main loop's pitch to 0.66, then restores all three.
	/// It needs a child named mainLoop with an AudioSource under the main camera.
	/// </summary>
	IEnumerator boostMe()
	{
		boostsRunning++;
		isBoosting=true;
		// Recomputes the rates at once, so CPER and PPC include the 1.15 factor for the whole
		// boost.
		calculateRates();

		noteLeft.enabled=true;
		noteRight.enabled=true;
		boostModeImg.enabled=true;
		recordImage.sprite=records[1];
		
		AudioSource mainLoop=Camera.main.transform.Find("mainLoop").GetComponent<AudioSource>();
		mainLoop.pitch=.66f;
		
		// A second reward during a boost starts another coroutine. Only the last one to finish
		// ends the boost.
		yield return new WaitForSeconds(30);
		if(--boostsRunning>0) yield break;
		isBoosting=false;
		calculateRates();
		
		noteLeft.enabled=false;
		noteRight.enabled=false;
		boostModeImg.enabled=false;
		recordImage.sprite=records[0];
		
		mainLoop.pitch=1f;
	}
		
	
	void Awake(){
		Instance=this;
	}

	void Update(){
		// Refreshed every frame so money added by addClick shows at once. The "n2" format gives
		// two decimals with group separators.
		currentCash.text="$"+Points.ToString("n2");
	}

	
	/// <summary>
	/// Adds the current per-tap rate to both spendable and lifetime money, and counts the tap.
	/// </summary>
	public static void addClick(){ 
		Points+=PPC;
		TotalClicks++;
		TotalPoints+=PPC;
	}


	/// <summary>
	/// Buys one unit at index 0 to 9 when its cost is strictly below Points. The count and new
	/// price are saved under keys built from the index plus one, so index 0 uses unit1_AMT and
	/// unit1_Cost.
	/// </summary>
	public void purchaseClicked(int unit){ //for Icons
		if(UnitManager.Units[unit].Cost<Points){
			
			Points-=UnitManager.Units[unit].Cost;
			UnitManager.Units[unit].AMT++;

			string lvlname="unit" + (unit + 1).ToString()+"_AMT";
			CryptoPlayerPrefs.SetFloat (lvlname, UnitManager.Units[unit].AMT);
			
			// The new price is the old price times 1.15 raised to the new count. For example, 100
			// with the count becoming 1 gives 115, and the next purchase, with count 2, gives 115
			// × 1.3225 ≈ 152.09.
			UnitManager.Units[unit].Cost= UnitManager.Units[unit].Cost*Mathf.Pow(1.15f, UnitManager.Units[unit].AMT);
			
			
			string costname="unit" + (unit+ 1).ToString()+"_Cost";
			CryptoPlayerPrefs.SetFloat (costname, UnitManager.Units[unit].Cost);
			

			CryptoPlayerPrefs.Save ();

			
			
			
			// Labels are refreshed first, then the rates from the new count, then Points is saved
			// and the new rates are shown.
			updatePrices();
			calculateRates();
			updateScores();
			updateGameCenterScore();

			// Updates the level-up sprite now instead of waiting for the next availability check.
			if (canLevelUp ()) 
			{
				//display level buttons
				purchaseLevelUpgradeBtn.sprite=levelUpBtns[1];
				allUnitsPurchased=true;
			}else{
				purchaseLevelUpgradeBtn.sprite=levelUpBtns[0];
				allUnitsPurchased=false;
			}
			
		}else{
		}


	}
	/// <summary>
	/// Doubles an upgrade's AMT. calculateRates multiplies unit slot ug's earnings by this AMT, so
	/// each purchase doubles that unit's income.
	/// </summary>
	public void upgradeClicked(int ug){ //for Icons
		if(UpgradeManager.upgrades[ug].Cost<Points){

			Points-=UpgradeManager.upgrades[ug].Cost;
			UpgradeManager.upgrades[ug].AMT*=2;
			
			string lvlname="upgrade" + (ug + 1).ToString()+"_AMT";
			CryptoPlayerPrefs.SetFloat (lvlname, UpgradeManager.upgrades[ug].AMT);
			
			// The price is multiplied by 5 raised to half the new AMT. An AMT going from 1 to 2
			// multiplies the price by 5, and from 2 to 4 by 25.
			UpgradeManager.upgrades[ug].Cost= UpgradeManager.upgrades[ug].Cost*Mathf.Pow(5f, UpgradeManager.upgrades[ug].AMT/2);
			
			
			string costname="upgrade" + (ug+ 1).ToString()+"_Cost";
			CryptoPlayerPrefs.SetFloat (costname, UpgradeManager.upgrades[ug].Cost);
			
			CryptoPlayerPrefs.Save ();

			updatePrices();
			calculateRates();
			updateScores();
			updateGameCenterScore();
		}else{
		
		}
	}

	public void upgradeTapperClicked(){
		
		// The tap upgrade needs Points strictly above its price.
		if(Points>tapperUpgradeCost){

			TapperBooster+=.125f;

			Points-=tapperUpgradeCost;
			// Adding ten times the cost makes the new price eleven times the old one: 1000 becomes
			// 11000, then 121000.
			tapperUpgradeCost+=tapperUpgradeCost*10;
						
			CryptoPlayerPrefs.SetFloat ("TapperBooster", TapperBooster);
			CryptoPlayerPrefs.SetFloat ("TapperUpgradeCost", tapperUpgradeCost);

			CryptoPlayerPrefs.Save ();
			
			updatePrices();
			calculateRates();
			updateScores();
			updateGameCenterScore();
		}else{
			
		}

	}

	/// <summary>
	/// Needs Points at or above LevelUpCost. The whole level-up happens in saveAndLevelUp.
	/// </summary>
	public void levelMeUp(){
		if(Points>=LevelUpCost){
			saveAndLevelUp();
			
		}else{
			
		}
	}

	/// <summary>
	/// Runs once a second and adds CPER to both money totals. TotalTime counts these ticks, so it
	/// measures seconds while the scene runs.
	/// </summary>
	void addEarnings(){ 

	
			
		Points+=CPER;
		TotalPoints+=CPER;
		currentCash.text="$"+Points.ToString("n2");
		TotalTime++;
			
		
		
	}

	/// <summary>
	/// Shows the current rates and saves money and counters. It runs every second and after each
	/// purchase; unit and upgrade data are saved at purchase time instead.
	/// </summary>
	void updateScores(){ 
		CashPerSecond.text="$"+CPER.ToString("n2");
		CashPerClick.text="$"+PPC.ToString("n2");

		CryptoPlayerPrefs.SetFloat ("Points", Points);
		CryptoPlayerPrefs.SetFloat ("TotalPoints", TotalPoints);
		CryptoPlayerPrefs.SetInt ("TotalClicks",TotalClicks);
		CryptoPlayerPrefs.SetInt ("TotalTime",TotalTime);

		CryptoPlayerPrefs.Save ();
	}


	/// <summary>
	/// Each value falls back to a starting default when its key is missing; a first run, for
	/// example, starts with 10 Points and a tap upgrade priced at 1000. LevelUpCost is read after
	/// Prestige because its default depends on Prestige.
	/// </summary>
	void loadData(){ 
		if (CryptoPlayerPrefs.HasKey ("ClickLevel"))
				ClickLevel= CryptoPlayerPrefs.GetFloat("ClickLevel");
		else
			ClickLevel= 1;

		if (CryptoPlayerPrefs.HasKey ("ClickCost"))
			ClickCost = CryptoPlayerPrefs.GetFloat("ClickCost");
		else
			ClickCost = 3000;

		if (CryptoPlayerPrefs.HasKey ("PercentLevel"))
			PercentLevel= CryptoPlayerPrefs.GetFloat("PercentLevel");
		else
			PercentLevel= 1;

		if (CryptoPlayerPrefs.HasKey ("PercentCost"))
			PercentCost = CryptoPlayerPrefs.GetFloat("PercentCost");
		else
			PercentCost = 10000;

		if (CryptoPlayerPrefs.HasKey ("Points"))
			Points = CryptoPlayerPrefs.GetFloat ("Points");
		else
			Points = 10;

		
		if (CryptoPlayerPrefs.HasKey ("TotalPoints"))
			TotalPoints = CryptoPlayerPrefs.GetFloat ("TotalPoints");
		else
			TotalPoints = 0;

		if (CryptoPlayerPrefs.HasKey ("CPER"))
			CPER = CryptoPlayerPrefs.GetFloat ("CPER");
		else
			CPER = .001f;

		if (CryptoPlayerPrefs.HasKey ("PPC"))
			PPC = CryptoPlayerPrefs.GetFloat ("PPC");
		else
			PPC = 1;

		if (CryptoPlayerPrefs.HasKey ("TotalUnits"))
			TotalUnits= CryptoPlayerPrefs.GetFloat("TotalUnits");
		else
			TotalUnits= 1;

		if (CryptoPlayerPrefs.HasKey ("Prestige"))
			Prestige= CryptoPlayerPrefs.GetFloat("Prestige");
		else
			Prestige= 1;

		if (CryptoPlayerPrefs.HasKey ("TapperUpgradeCost"))
			tapperUpgradeCost= CryptoPlayerPrefs.GetFloat("TapperUpgradeCost");
		else
			tapperUpgradeCost=1000;

		tapperUpgradeCostText.text=tapperUpgradeCost.ToString("n2");

		if (CryptoPlayerPrefs.HasKey ("TapperBooster"))
			TapperBooster= CryptoPlayerPrefs.GetFloat("TapperBooster");
		else
			TapperBooster=1;

		if (CryptoPlayerPrefs.HasKey ("TotalClicks"))
			TotalClicks = CryptoPlayerPrefs.GetInt ("TotalClicks");
		else
			TotalClicks = 1;

		if (CryptoPlayerPrefs.HasKey ("TotalTime"))
			TotalTime = CryptoPlayerPrefs.GetInt ("TotalTime");
		else
			TotalTime = 1;

		if (CryptoPlayerPrefs.HasKey ("CurrentLevel"))
			CurrentLevel = CryptoPlayerPrefs.GetInt ("CurrentLevel");
		else
			CurrentLevel = 1;

		if (CryptoPlayerPrefs.HasKey ("LevelUpCost"))
			LevelUpCost = CryptoPlayerPrefs.GetInt ("LevelUpCost");
		else
			LevelUpCost =1000000000*Prestige;

		// Clears every availability flag, so updateScene reveals only what is affordable or owned
		// now.
		disableUntilLoaded ();
	}



	/// <summary>
	/// Sums count × PPS × upgrade AMT over ten slots. Upgrade slot i multiplies only unit slot i.
	/// </summary>
	void calculateRates(){ 
		BaseAmt=UnitManager.Units[0].AMT*UnitManager.Units[0].PPS*UpgradeManager.upgrades[0].AMT
						+UnitManager.Units[1].AMT*UnitManager.Units[1].PPS*UpgradeManager.upgrades[1].AMT
						+UnitManager.Units[2].AMT*UnitManager.Units[2].PPS*UpgradeManager.upgrades[2].AMT
						+UnitManager.Units[3].AMT*UnitManager.Units[3].PPS*UpgradeManager.upgrades[3].AMT
						+UnitManager.Units[4].AMT*UnitManager.Units[4].PPS*UpgradeManager.upgrades[4].AMT
						+UnitManager.Units[5].AMT*UnitManager.Units[5].PPS*UpgradeManager.upgrades[5].AMT
						+UnitManager.Units[6].AMT*UnitManager.Units[6].PPS*UpgradeManager.upgrades[6].AMT
						+UnitManager.Units[7].AMT*UnitManager.Units[7].PPS*UpgradeManager.upgrades[7].AMT
						+UnitManager.Units[8].AMT*UnitManager.Units[8].PPS*UpgradeManager.upgrades[8].AMT
						+UnitManager.Units[9].AMT*UnitManager.Units[9].PPS*UpgradeManager.upgrades[9].AMT;
		
		float boosterMode=1;
		if(isBoosting)
		{
			boosterMode=1.15f;
		}

		// With BaseAmt 10, Prestige 1 and no boost, CPER is 0.01 + 10 × 1.01 = 10.11. While
		// boosting it is 0.01 + 11.5 × 1.01 = 11.625. The 0.01 gives a small income even with no
		// units.
		CPER=.01f+((boosterMode*BaseAmt)*((Prestige/100)+1));
		// A tap is worth 2.25 ticks times TapperBooster. With CPER 10.11 and TapperBooster 1, PPC
		// is about 22.75.
		PPC=CPER*2.25f*TapperBooster;

		
		// Chooses the falling dollar sprite from the new PPC.
		setDollarSprite();

	}


	void disableUntilLoaded ()
	{  
		
		for(int i=0;i<10;i++)
		{
			unit_available[i]=false;
		}
		for(int i=0;i<10;i++)
		{
			upgrade_available[i]=false;
		}
	}


	/// <summary>
	/// Purchase buttons are enabled while Points is at or above the cost. The availability flags
	/// are only ever set here, so a revealed item stays revealed when Points falls again.
	/// </summary>
	void updateScene(){ 
		//Units.
		for(int i=0;i<10;i++){
			if(Points>=UnitManager.Units[i].Cost){
				unit_purchase_buttons[i].enabled=true;
				unit_available[i]=true;
				
			}else{
				unit_purchase_buttons[i].enabled=false;
				
			}
			
			if(UnitManager.Units[i].AMT>0){
				unit_available[i]=true;
			}
			
			if(!unit_available[i]){
				unit_icons_images[i].sprite=unknown;
				
			}else{
				unit_icons_images[i].sprite= unit_icons[i];
				unit_costs[i].enabled=true;
				unit_titles[i].enabled=true;
			}
			
		}


		//Upgrades.
		for(int i=0;i<10;i++){
			if(Points>=UpgradeManager.upgrades[i].Cost){
				upgrade_purchase_buttons[i].enabled=true;
				upgrade_available[i]=true;
				
			}else{
				upgrade_purchase_buttons[i].enabled=false;
				
			}
			// An upgrade counts as revealed once its AMT is above 1, while a unit counts once its
			// AMT is above 0.
			if(UpgradeManager.upgrades[i].AMT>1){
				upgrade_available[i]=true;
			}
			

			if(!upgrade_available[i]){
				upgrade_icons_images[i].sprite=unknown;
				
			}else{
				upgrade_icons_images[i].sprite= upgrade_icons[i];
				upgrade_costs[i].enabled=true;
				upgrade_titles[i].enabled=true;
			}
		}
		// The label gets a dollar sign here; the text loadData sets has none.
		tapperUpgradeCostText.text= "$"+tapperUpgradeCost.ToString("n2");

	}

	/// <summary>
	/// Fills in every title and icon at start. After that, updateScene swaps in the unknown sprite
	/// for each unrevealed item.
	/// </summary>
	void setUnitMenu(){ 

		for(int i=0;i<10;i++){
			unit_titles[i].text=unit_names[i];
			
			unit_icons_images[i].sprite= unit_icons[i];
		}
		
		for(int i=0;i<10;i++){
			upgrade_titles[i].text=upgrade_names[i];
			upgrade_icons_images[i].sprite= upgrade_icons[i];
		}

		
	}
	/// <summary>
	/// Rewrites the cost and owned labels for all ten units and all ten upgrades.
	/// </summary>
	void updatePrices(){ 
		for(int i=0;i<10;i++){
			unit_costs[i].text="$"+ UnitManager.Units[i].Cost.ToString("n2");
			unit_owned[i].text=UnitManager.Units[i].AMT.ToString();
			
			upgrade_costs[i].text="$"+ UpgradeManager.upgrades[i].Cost.ToString("n2");
			upgrade_owned[i].text=UpgradeManager.upgrades[i].AMT.ToString();
			
			
		}
	}
	
	/// <summary>
	/// Because &amp;&amp; binds tighter than ||, the ad shows when opening with the Showly counter
	/// above 4, or whenever the counter is below -1. In every other case the counter grows by one,
	/// including on close, and an ad is cached if none is waiting. Starting from 0, with
	/// alternating open and close calls, the counter reaches 6 after three pairs, so the fourth
	/// opening shows the ad and resets the counter to 0.
	/// </summary>
	public void unitCanvasShow(bool show){

		if (show && CryptoPlayerPrefs.GetInt("Showly") > 4 || CryptoPlayerPrefs.GetInt("Showly") < -1)
		{
			//show interstial based on ratio & number of successes
			Prime31.ChartboostAndroid.showInterstitial ("A");	
			CryptoPlayerPrefs.SetInt ("Showly", 0);
		}
		else
		{
			if(!Prime31.ChartboostAndroid.hasCachedInterstitial("A"))
			{
				Prime31.ChartboostAndroid.cacheInterstitial ("A");	
			}
			CryptoPlayerPrefs.SetInt ("Showly", CryptoPlayerPrefs.GetInt("Showly") + 1);	
		}



		unit_canvas.enabled=show;
	}
	/// <summary>
	/// Uses the same rule and the same Showly counter as unitCanvasShow, so either menu counts
	/// toward the same ad.
	/// </summary>
	public void upgradeCanvasShow(bool show){
		
		if (show && CryptoPlayerPrefs.GetInt("Showly") > 4 || CryptoPlayerPrefs.GetInt("Showly") < -1)
		{
			//show interstial based on ratio & number of successes
			Prime31.ChartboostAndroid.showInterstitial ("A");	
			CryptoPlayerPrefs.SetInt ("Showly", 0);
		}
		else
		{
			if(!Prime31.ChartboostAndroid.hasCachedInterstitial("A"))
			{
				Prime31.ChartboostAndroid.cacheInterstitial ("A");	
			}
			CryptoPlayerPrefs.SetInt ("Showly", CryptoPlayerPrefs.GetInt("Showly") + 1);	
		}

		upgrade_canvas.enabled=show;
	}

	public void clickerUpgradeCanvasShow(bool show){
	
		clickerUpgradeCanvas.enabled=show;
	}

	public void levelUpgradeCanvasShow(bool show){
		levelUpgradeCanvas.enabled=show;
	}
	
	/// <summary>
	/// Splits TotalTime into hours, minutes and seconds without zero padding. For example, 3725 is
	/// shown as 1:2:5.
	/// </summary>
	public void infoCanvasShow(bool show){
		
		infoCanvas.enabled=show;

		if(show){

			int hours=TotalTime/3600;
			int mins=(TotalTime%3600)/60;
			int secs=(TotalTime%3600)%60;

			totalTapsText.text=TotalClicks.ToString("n0");
			totalCashText.text=TotalPoints.ToString("n2");
			totalTimeText.text=hours+":"+mins+":"+secs;
			currentLevelText.text=CurrentLevel.ToString();
		}
	}


	/// <summary>
	/// Drops one dollar image, or ten when over1k is true. Each one starts at the top of the
	/// background canvas at a random x from 5 up to, but not including, the unit canvas width minus
	/// 5, and is four times the template's size. The clones are parented to bgCanvas and keep their
	/// world position.
	/// </summary>
	public void spawnAnObject(bool over1k){

		if(!over1k){

			int x=UnityEngine.Random.Range(5,(int)(unit_canvas.pixelRect.width-5));
			
			Vector3 place=new Vector3(x, bgCanvas.pixelRect.height);
			
			Image clone=Instantiate(Obj2Spawn,place, Obj2Spawn.gameObject.transform.rotation) as Image;
			clone.rectTransform.sizeDelta=Obj2Spawn.rectTransform.sizeDelta*4;
			clone.transform.SetParent(bgCanvas.transform,true);
		}else{
			for(int i=0;i<10;i++){
				int x=UnityEngine.Random.Range(5,(int)(unit_canvas.pixelRect.width-5));
				
				Vector3 place=new Vector3(x, bgCanvas.pixelRect.height);
				
				Image clone=Instantiate(Obj2Spawn,place, Obj2Spawn.gameObject.transform.rotation) as Image;
				clone.rectTransform.sizeDelta=Obj2Spawn.rectTransform.sizeDelta*4;
				clone.transform.SetParent(bgCanvas.transform,true);
			}
		}


	}

	/// <summary>
	/// Opens the info dialog only for a revealed unit. icon is an index from 0 to 9.
	/// </summary>
	public void UnitIconClick(int icon){

		if(unit_available[icon]){
			//Active
			unitInfoTitle.text=unit_names[icon];
			unitInfoText.text	=unit_info[icon];
			unitDialog.Show();
		}else{
			//Not Active
		}
	}
	public void UpgradeIconClick(int icon){
		
		if(upgrade_available[icon]){
			//Active
			upgradeInfoTitle.text=upgrade_names[icon];
			upgradeInfoText.text	=upgrade_info[icon];
			UpgradeDialog.Show();
		}else{
			//Not Active
		}
	}


	/// <summary>
	/// PPC bands map to sprites: below 5 uses dollars[0], 5 to under 10 uses [1], under 20 uses
	/// [2], under 50 uses [3], under 100 uses [4], and 100 or more uses [5]. For example, 22.75
	/// uses dollars[3].
	/// </summary>
	public void setDollarSprite(){ 

			// The dollars array needs six sprites.
			if(PPC>=5f && PPC<10f){
				Obj2Spawn.sprite=dollars[1];
			}else if(PPC>=10f && PPC<20f){
				Obj2Spawn.sprite=dollars[2];
			}else if(PPC>=20f && PPC<50f){
				Obj2Spawn.sprite=dollars[3];
			}else if(PPC>=50f && PPC<100f){
				Obj2Spawn.sprite=dollars[4];
			}else if(PPC>=100){
				Obj2Spawn.sprite=dollars[5];
			}else{
				Obj2Spawn.sprite=dollars[0];
			}

		

	}


	/// <summary>
	/// Runs every half second. While an item is affordable, each call starts a flash coroutine that
	/// flips the sprite once, so the button alternates every half second. When the item stops being
	/// affordable, its flag makes the sprite reset happen only once.
	/// </summary>
	public void checkForAvailability()
	{ 

		//UnitBtn 1
		if(anyUnitsAvailable())
		{
			a_unit=true;
			StartCoroutine(unitFlash());
		}else if(a_unit){
			StopCoroutine(unitFlash());

			a_unit=false;
			mainUnitsBtn.sprite=UnitBtns[0];
		}

		if(anyUpgradesAvailable()){
			a_upgrade=true;
			StartCoroutine(upgradeFlash());
		}else if(a_upgrade){
			StopCoroutine(upgradeFlash());

			a_upgrade=false;
			mainUpgradesBtn.sprite=UpgradeBtns[0];
		}
		if(isClickerUpgradeAvailable()){
			a_clicker=true;
			StartCoroutine(clickerFlash());
			purchaseClickerUpgradeBtn.enabled=true;
		}else if(a_clicker){
			purchaseClickerUpgradeBtn.enabled=false;
			StopCoroutine(clickerFlash());
			
			a_clicker=false;
			buyTapperUpgradeBtn.sprite=tapperUpgradeImgs[0];
		}
		if(canLevelUp()){
			a_level=true;
			StartCoroutine(levelerFlash());
			// The level-up purchase button keeps canPurchaseLvlUpSprite while a level-up is
			// affordable.
			purchaseLevelUpgradeBtn.sprite=canPurchaseLvlUpSprite;
		}else if(a_level){
			StopCoroutine(levelerFlash());
				
			a_level=false;
			buyUpgradeLevelBtn.sprite=levelUpgradeImgs[0];
		}



	}
	/// <summary>
	/// Uses a strict "less than", the same test purchaseClicked uses.
	/// </summary>
	public bool anyUnitsAvailable()
	{

		
		for(int i=0;i<10;i++){
			if(UnitManager.Units[i].Cost<Points){
				return true;
			}
		
		}
		return false;
	}
	public bool anyUpgradesAvailable(){
		
		
		for(int i=0;i<10;i++){
			if(UpgradeManager.upgrades[i].Cost<Points){
				return true;
			}
			
		}
		return false;
	}
	/// <summary>
	/// Uses a strict "greater than", the same test upgradeTapperClicked uses.
	/// </summary>
	public bool isClickerUpgradeAvailable(){
		
		if(Points>tapperUpgradeCost){
			return true;
		}else{
			return false;
		}
		
	}
	/// <summary>
	/// Uses "at or above", the same test levelMeUp uses.
	/// </summary>
	public bool canLevelUp(){
		if(Points>=LevelUpCost){
			return true;
		}else{
			return false;
		
		}
	}
	
	/// <summary>
	/// Flips the sprite once and then waits. The blinking comes from checkForAvailability starting
	/// this again every half second.
	/// </summary>
	IEnumerator unitFlash(){
		
		if(mainUnitsBtn.sprite==UnitBtns[1]){
			mainUnitsBtn.sprite=UnitBtns[0];
		}else{
			mainUnitsBtn.sprite=UnitBtns[1];
		}
		
		yield return new WaitForSeconds(.25f);
		
		
	}
	IEnumerator upgradeFlash(){
	
		if(mainUpgradesBtn.sprite==UpgradeBtns[1]){
			mainUpgradesBtn.sprite=UpgradeBtns[0];
		}else{
			mainUpgradesBtn.sprite=UpgradeBtns[1];
		}
		
		yield return new WaitForSeconds(.25f);
		
		
	}

	IEnumerator clickerFlash(){
		
		if(buyTapperUpgradeBtn.sprite==tapperUpgradeImgs[1]){
			buyTapperUpgradeBtn.sprite=tapperUpgradeImgs[0];
		}else{
			buyTapperUpgradeBtn.sprite=tapperUpgradeImgs[1];
		}
		
		yield return new WaitForSeconds(.25f);
		
		
	}
	IEnumerator levelerFlash(){
		if(buyUpgradeLevelBtn.sprite==levelUpgradeImgs[1]){
			buyUpgradeLevelBtn.sprite=levelUpgradeImgs[0];
		}else{
			buyUpgradeLevelBtn.sprite=levelUpgradeImgs[1];
		}
		
		yield return new WaitForSeconds(.25f);
		
		
	}
	public void saveAndLevelUp(){
		
		clearAllPrefs();

	}
	/// <summary>
	/// Runs every 10 seconds after a silent sign-in attempt. Every threshold is checked on each
	/// run, so reaching a high one also unlocks all the lower ones.
	/// </summary>
	void achievementCheck()
	{
		Prime31.PlayGameServices.attemptSilentAuthentication();
		if(TotalClicks>=20000)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_CLICKS_20K", false);
		}
		if(TotalClicks>=50000)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_CLICKS_50K", false);
		}
		if(PPC>1000)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_PPC_1000", false);
		}
		if(TotalPoints>=1000000)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_POINTS_1M", false);
		}
		if(TotalPoints>=1000000000)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_POINTS_1B", false);
		}
		if(CurrentLevel>=5)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_LEVEL_5", false);
		}
		if(CurrentLevel>=10)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_LEVEL_10", false);
		}
		if(CurrentLevel>=20)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_LEVEL_20", false);
		}
		if(CurrentLevel>=50)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_LEVEL_50", false);
		}
		if(CurrentLevel>=100)
		{
			Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_LEVEL_100", false);
		}
	}
	/// <summary>
	/// Copies the lifetime stats before DeleteAll removes them, then adds 0.1 to prestige and 1 to
	/// the level. For example, prestige going from 1 to 1.1 raises the earnings factor from 1.01 to
	/// 1.011 and the next default LevelUpCost to 1.1 billion.
	/// </summary>
	void clearAllPrefs(){
		float TotPoints=TotalPoints;
		int TotTime=TotalTime;
		int CurLevel=CurrentLevel;
		float prestige=Prestige;
		int cTaps=TotalClicks;

		prestige+=.1f;
		CurLevel+=1;

		// After the wipe, only the keys written below survive. The reloaded scene's loadData falls
		// back to defaults for everything else, such as 10 Points.
		CryptoPlayerPrefs.DeleteAll();
		CryptoPlayerPrefs.Save ();
		
		calculateRates();

		CryptoPlayerPrefs.SetFloat("TotalPoints",TotPoints);
		// Prestige is saved through UnitManager, not under a key written here.
		UnitManager.Prestige=prestige;
		UnitManager.SavePrestige();
		CryptoPlayerPrefs.SetInt ("TotalTime",TotTime);
		CryptoPlayerPrefs.SetInt ("CurrentLevel",CurLevel);
		CryptoPlayerPrefs.SetInt ("TotalClicks",cTaps);
		
		CryptoPlayerPrefs.Save ();

		updateGameCenterLevel();

		// Reloads scene 0, whose Start reads back the values kept above.
		Application.LoadLevel (0);

	}



}

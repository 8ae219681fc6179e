/*
 * Keeps the player's progress and settings in static fields and saves them to Unity PlayerPrefs,
 * each value under its own string key. init must run first: it builds the keys that carry an
 * index, then loads every value into its field. Each read method fetches one stored value, caches
 * it in its field and returns it. Each set method updates the field and writes the key, but only
 * saveData and saveAllData call PlayerPrefs.Save. Flags are stored as 0 or 1, and money and gold
 * go through DalneroClass_Terrace before PlayerPrefs is used.
 */
using UnityEngine;

/// <summary>
/// Everything in the class is static, so every caller shares one copy of this state; the
/// MonoBehaviour base is not used by any member shown here.
/// </summary>
public class DalneroClass_GameData_ : MonoBehaviour {
	/// <summary>
	/// Each upper-case string is the PlayerPrefs key for the field of matching name below it;
	/// changing a key's text makes the game miss values saved under the old key.
	/// </summary>
	private static string BEST_SPEED = "bestspeed";
	public static int bestSpeed = 0;
	private static string BRONZE_CUP_NUM = "bronzeCupNum";
	public static int bronzeCupNum = 0;
	private static string BUY_MOTO_COLOR_NUM = "buycolornum";
	public static int buyColorNum = 0;
	/// <summary>
	/// The int "switch" fields hold the raw 0/1 value read from PlayerPrefs, and the bool beside
	/// each is set to true only when the switch equals 1.
	/// </summary>
	private static int buySaleSwitch = 0;
	/// <summary>
	/// Key arrays are allocated empty here and filled with indexed key strings in init; any read or
	/// set that uses them before init indexes a null key.
	/// </summary>
	private static string[] CAN_GET_ACHIEVEMENT_INDEX = new string[8];
	public static int[] canGetAchievementIndex = new int[8];
	private static string COMPLETE_RACE_NUM = "completeraceNum";
	public static int completeRaceNum = 0;
	private static int createNameSwitch = 0;
	private static string CURRENT_DATE = "currentDate";
	private static string CURRENT_PLAYERMOTO = "currentPlayerMoto";
	private static string CURRENT_TRACK = "currentTrack";
	/// <summary>
	/// This initializer is replaced by readCurrentDate during init, which uses a different default
	/// when the key is missing.
	/// </summary>
	public static int currentDate = 20160425;
	public static int currentGold = 0;
	public static int currentMoney = 0;
	public static int currentPlayerMoto = 0;
	public static int currentTrack = 0;
	private static string FIRST_DATE = "firstdate";
	public static int firstDate = 20160820;
	private static int firstPlaySwitch = 1;
	private static string GAME_LENGTH = "gamelength";
	public static int gameLength = 0;
	private static int getBonusSwitch = 0;
	private static string GOLD = "gold";
	private static string GOLD_CUP_NUM = "goldCupnum";
	public static int goldCupNum = 0;
	private static int gravitySwitch = 1;
	private static string HAS_BUY_SALE = "hasbuysale";
	private static string HAS_CREATE_NAME = "hascreatename";
	private static string HAS_GET_TODAY_BONUS = "hasgetbonus";
	private static string HAS_LOG_SECOND_DAY_DATA = "haslogsecondday";
	private static string HAS_MOTO_NUM = "hasmotonum";
	/// <summary>
	/// The tutorial arrays are sized by TurtorialTotalCount, while init and saveAllData loop over
	/// tutorial IDs 0 to 7, so that count must be at least 8.
	/// </summary>
	private static string[] HAS_PASS_TUTORIAL = new string[DalneroClass_TurtorialController.TurtorialTotalCount];
	private static string HAS_RATE = "hasrate";
	private static string HAS_SET_FIRST_DATE = "haseetfirstdate";
	private static string HAS_SHOW_MORE_GAME = "hasshowmoregame";
	public static bool hasBuySale = false;
	public static bool hasCreateName = false;
	public static bool hasGetDailyBonus = false;
	public static bool hasLogSecondDayData = false;
	public static int hasMotoNum = 1;
	public static bool[] hasPassTutorial = new bool[DalneroClass_TurtorialController.TurtorialTotalCount];
	private static int[] hasPassTutorialSwitch = new int[DalneroClass_TurtorialController.TurtorialTotalCount];
	public static bool hasRate = false;
	public static bool hasSetFirstDate = false;
	public static bool hasShowMoreGame = false;
	private static string IS_FIRST_PLAY = "isfirstplay";
	private static string IS_GRAVITY = "isGravity";
	private static string[] IS_LEVEL_UNLOCK = new string[DalneroClass_LevelsData.dalneroVib_levelTotalNum];
	private static string[] IS_MOTO_BUY = new string[DalneroClass_WholeData.PlayerMotoNum];
	private static string[] IS_MOTO_COLOR_BUY = new string[DalneroClass_WholeData.MotoColourCount];
	private static string[] IS_MOTO_UPGRADE = new string[DalneroClass_WholeData.PlayerMotoNum];
	private static string IS_MUSIC_ON = "ismusicon";
	private static string IS_NOTIFICATION_ON = "isnotification";
	private static string IS_ON_SALE = "isonsale";
	private static string IS_SOUND_ON = "issoundon";
	public static bool isFirstPlay = true;
	public static bool isGravityControl = true;
	public static bool[] isLevelUnlock = new bool[DalneroClass_LevelsData.dalneroVib_levelTotalNum];
	public static bool[] isMotoBuy = new bool[DalneroClass_WholeData.PlayerMotoNum];
	public static bool[] isMotoColorBuy = new bool[DalneroClass_WholeData.MotoColourCount];
	public static bool[] isMotoUpgrade = new bool[DalneroClass_WholeData.PlayerMotoNum];
	public static bool isMusicOn = true;
	public static bool isNotificationOn = false;
	public static bool isOnSale = true;
	public static bool isSoundOn = true;
	private static string[] LEVEL_RANK = new string[DalneroClass_LevelsData.dalneroVib_levelTotalNum];
	/// <summary>
	/// One key per level and rank slot (three per level); the values are strings read with the
	/// default "d,N/A,N/A".
	/// </summary>
	private static string[,] LEVEL_SCORE_AND_NAME = new string[ DalneroClass_LevelsData.dalneroVib_levelTotalNum, 3 ];
	public static int[] levelRank = new int[DalneroClass_LevelsData.dalneroVib_levelTotalNum];
	public static string[,] levelTop3ScoreAndName = new string[ DalneroClass_LevelsData.dalneroVib_levelTotalNum, 3 ];
	/// <summary>
	/// Public raw 0/1 unlock values by zero-based level index, kept in step with isLevelUnlock by
	/// ReadLevelIsUnlock.
	/// </summary>
	public static int[] levelUnlockSwitch = new int[DalneroClass_LevelsData.dalneroVib_levelTotalNum];
	private static int logSecondDaySwitch = 0;
	private static string MONEY = "money";
	private static string[] MOTO_COLOR_INDEX = new string[DalneroClass_WholeData.PlayerMotoNum];
	private static string[] MOTO_LEVEL = new string[DalneroClass_WholeData.PlayerMotoNum];
	private static int[] motoBuySwitch = new int[DalneroClass_WholeData.PlayerMotoNum];
	private static int[] motoColorBuySwitch = new int[DalneroClass_WholeData.MotoColourCount];
	public static int[] motoColorIndex = new int[DalneroClass_WholeData.PlayerMotoNum];
	public static int[] motoLevel = new int[DalneroClass_WholeData.PlayerMotoNum];
	private static int[] motoUpgradeSwitch = new int[DalneroClass_WholeData.PlayerMotoNum];
	private static int musicSwitch = 1;
	/// <summary>
	/// Achievement keys and values here have 7 slots, while CAN_GET_ACHIEVEMENT_INDEX and
	/// canGetAchievementIndex have 8; init and saveAllData handle only indices 0 to 6.
	/// </summary>
	private static string[] NEXT_ACHIEVEMENT_INDEX = new string[7];
	public static int[] nextAchievementGetIndex = new int[7];
	private static int notificationSwitch = 1;
	private static int onsaleSwitch = 1;
	private static string PLAYER_NAME = "playername";
	public static string playerName = "Player";
	private static string RACE_GET_MONEY = "raceGetmoney";
	public static int raceGetMoney = 0;
	private static int rateSwitch = 0;
	private static string REWARDVIDEO_COUNT = "rewardvideo";
	public static int rewardVideoCount = 0;
	private static int setFirstDateSwitch = 0;
	private static int showMoreGameSwitch = 0;
	private static string SILVER_CUP_NUM = "silverCupNum";
	public static int silverCupNum = 0;
	private static int soundSwitch = 1;
	private static string START_REWARD_TIME = "startrewardtime";
	private static string START_SALE_TIME = "startSaleTime";
	private static string[] START_UPGRADE_TIME = new string[DalneroClass_WholeData.PlayerMotoNum];
	public static long startRewardTime = 0L;
	public static long startSaleTime = 0L;
	/// <summary>
	/// Held as long and stored as decimal strings, because PlayerPrefs has no long type.
	/// </summary>
	public static long[] startUpgradeTime = new long[DalneroClass_WholeData.PlayerMotoNum];
	private static string UPGRADE_NUM = "upgradenum";
	public static int upgradeNum = 0;

	/// <summary>
	/// Builds key strings before any read that uses them, then loads all values; the order matters
	/// because each read indexes its key array.
	/// </summary>
	public static void init()
	{
		for ( int i = 0; i < DalneroClass_WholeData.PlayerMotoNum; i++ )
		{
			// Upgrade state and start time are reset to false and 0 here, before ReadMotoIsUpgrade
			// and readStartUpgradeTime load the stored values later in init.
			IS_MOTO_UPGRADE[ i ] = "ismoto" + i.ToString() + "upgrade";
			isMotoUpgrade[ i ] = false;
			START_UPGRADE_TIME[ i ] = "moto" + i.ToString() + "startUpgradeTime";
			startUpgradeTime[ i ] = 0L;
			IS_MOTO_BUY[ i ] = "ismotobuy" + i.ToString();
			MOTO_COLOR_INDEX[ i ] = "motocolorindex" + i.ToString();
			// Starts each bike on its default colour so the field holds a sensible value even
			// before ReadMotoColorCurIndex runs.
			motoColorIndex[ i ] = DalneroClass_WholeData.MotoDefaultColourIndex[ i ];
		}
		for ( int j = 0; j < DalneroClass_WholeData.MotoColourCount; j++ )
		{
			IS_MOTO_COLOR_BUY[ j ] = "ismoto" + j.ToString() + "colorbuy";
			motoColorBuySwitch[ j ] = 0;
			isMotoColorBuy[ j ] = false;
			// Loads colour j, then writes true for the colour at MotoDefaultColourIndex[j], so
			// default colours are always saved as bought on every start, whatever was stored.
			ReadIsMotoColorBeBuy( j );
			setIsMotoColorBeBuy( DalneroClass_WholeData.MotoDefaultColourIndex[ j ], true );
		}
		for ( int k = 0; k < DalneroClass_LevelsData.dalneroVib_levelTotalNum; k++ )
		{
			// The rank key numbers levels from 1, while the unlock and top-score keys number them
			// from 0; the stored key names must keep this mismatch.
			LEVEL_RANK[ k ] = "levelrank" + ( k + 1 ).ToString();
			IS_LEVEL_UNLOCK[ k ] = "islevelunlock" + k.ToString();
			for ( int l = 0; l < 3; l++ )
			{
				LEVEL_SCORE_AND_NAME[ k, l ] = "level" + k.ToString() + "topScore" + l.ToString();
			}
		}
		for ( int m = 0; m < DalneroClass_TurtorialController.TurtorialTotalCount; m++ )
		{
			HAS_PASS_TUTORIAL[ m ] = "haspasstutorial" + m.ToString();
			hasPassTutorialSwitch[ m ] = 0;
			hasPassTutorial[ m ] = false;
		}
		for ( int n = 0; n < DalneroClass_LevelsData.dalneroVib_levelTotalNum; n++ )
		{
			// The level readers take one-based IDs, hence n + 1; they write into the zero-based
			// slot n.
			readLevelRank( n + 1 );
			ReadLevelIsUnlock( n + 1 );
			for ( int rankID = 1; rankID <= 3; rankID++ )
			{
				readLevelTopNameAndScore( n + 1, rankID );
			}
		}
		for ( int motoID = 0; motoID < DalneroClass_WholeData.PlayerMotoNum; motoID++ )
		{
			ReadMotoIsUpgrade( motoID );
			readStartUpgradeTime( motoID );
			ReadIsMotoBeBuy( motoID );
			ReadMotoColorCurIndex( motoID );
			// The level key is built in the same pass, right before ReadCurMotoLevel, which needs
			// it.
			MOTO_LEVEL[ motoID ] = "motolevel" + motoID.ToString();
			motoLevel[ motoID ] = 1;
			ReadCurMotoLevel( motoID );
		}
		for ( int achievementID = 0; achievementID < 7; achievementID++ )
		{
			NEXT_ACHIEVEMENT_INDEX[ achievementID ] = "nextachievementget" + achievementID.ToString();
			CAN_GET_ACHIEVEMENT_INDEX[ achievementID ] = "cangetachievement" + achievementID.ToString();
			readNextAchievementGetIndex( achievementID );
			readCanGetAchievementIndex( achievementID );
		}
		// Only tutorial IDs 0 to 7 are loaded; any slot past 7 keeps the false set above.
		for ( int tutorialID = 0; tutorialID < 8; tutorialID++ )
		{
			readHadPassTutorial( tutorialID );
		}
		readHasBuySale();
		readIsFirstPlay();
		ReadIsSale();
		readStartSaleTime();
		readIsGravity();
		readGoldCupNum();
		readBronzeCupNum();
		readSilverCupNum();
		readCurrentPlayerMotoID();
		readCurrentTrackID();
		readCurrentDate();
		ReadMoneyValue();
		readGold();
		ReadIsSoundOn();
		readIsMusicOn();
		readIsNotificationOn();
		readIsHaveRate();
		readGameLength();
		readCompleteRaceNum();
		readRaceGetMoney();
		readHaveMotoNum();
		readUpgradeNum();
		readBuyColorNum();
		readBestSpeed();
		readHasShowMoreGame();
		readPlayerName();
		readHasCrateName();
		readHasGetDailyBonus();
		readHasLogSecondDayData();
		readHasSetFirstDate();
		readFirstDate();
		readRewardVideoCount();
		// Flushes the default-colour writes made in the colour loop; the read calls do not write
		// anything.
		saveData();
	}

	public static int readBestSpeed()
	{
		return bestSpeed = PlayerPrefs.GetInt( BEST_SPEED, 0 );
	}

	public static int readBronzeCupNum()
	{
		return bronzeCupNum = PlayerPrefs.GetInt( BRONZE_CUP_NUM, 0 );
	}

	public static int readBuyColorNum()
	{
		return buyColorNum = PlayerPrefs.GetInt( BUY_MOTO_COLOR_NUM, 0 );
	}

	/// <summary>
	/// Returns -1 when nothing is stored, unlike most counters here, which default to 0.
	/// </summary>
	public static int readCanGetAchievementIndex( int achievementID )
	{
		return canGetAchievementIndex[ achievementID ] = PlayerPrefs.GetInt( CAN_GET_ACHIEVEMENT_INDEX[ achievementID ], -1 );
	}

	public static int readCompleteRaceNum()
	{
		return completeRaceNum = PlayerPrefs.GetInt( COMPLETE_RACE_NUM, 0 );
	}

	public static int readCurrentDate()
	{
		// If the key is missing the default passed here is used, not the field initializer.
		return currentDate = PlayerPrefs.GetInt( CURRENT_DATE, 20141210 );
	}

	public static int readCurrentPlayerMotoID()
	{
		return currentPlayerMoto = PlayerPrefs.GetInt( CURRENT_PLAYERMOTO, 0 );
	}

	public static int readCurrentTrackID()
	{
		return currentTrack = PlayerPrefs.GetInt( CURRENT_TRACK, 0 );
	}

	public static int readFirstDate()
	{
		return firstDate = PlayerPrefs.GetInt( FIRST_DATE, 0 );
	}

	public static int readGameLength()
	{
		return gameLength = PlayerPrefs.GetInt( GAME_LENGTH, 0 );
	}

	public static int readGold()
	{
		// A negative value from DalneroClass_Terrace.readCoins is taken as "no value", and the
		// local PlayerPrefs copy is used instead; a value of zero or more is used as returned.
		currentGold = DalneroClass_Terrace.readCoins();
		if ( currentGold < 0 )
		{
			currentGold = PlayerPrefs.GetInt( GOLD, 0 );
		}
		return currentGold;
	}

	public static int readGoldCupNum()
	{
		// The default is the field's current value, so a missing key leaves goldCupNum as it is (0
		// after class load) instead of forcing 0.
		return goldCupNum = PlayerPrefs.GetInt( GOLD_CUP_NUM, goldCupNum );
	}

	/// <summary>
	/// Any stored value other than 1 reads as false, including the default 0.
	/// </summary>
	public static bool readHadPassTutorial( int tutorialID )
	{
		hasPassTutorialSwitch[ tutorialID ] = PlayerPrefs.GetInt( HAS_PASS_TUTORIAL[ tutorialID ], 0 );
		return hasPassTutorial[ tutorialID ] = ( hasPassTutorialSwitch[ tutorialID ] == 1 );
	}

	public static bool readHasBuySale()
	{
		buySaleSwitch = PlayerPrefs.GetInt( HAS_BUY_SALE, 0 );
		return hasBuySale = ( buySaleSwitch == 1 );
	}

	public static bool readHasCrateName()
	{
		createNameSwitch = PlayerPrefs.GetInt( HAS_CREATE_NAME, 0 );
		return hasCreateName = ( createNameSwitch == 1 );
	}

	public static bool readHasGetDailyBonus()
	{
		getBonusSwitch = PlayerPrefs.GetInt( HAS_GET_TODAY_BONUS, 0 );
		return hasGetDailyBonus = ( getBonusSwitch == 1 );
	}

	public static bool readHasLogSecondDayData()
	{
		logSecondDaySwitch = PlayerPrefs.GetInt( HAS_LOG_SECOND_DAY_DATA, 0 );
		return hasLogSecondDayData = ( logSecondDaySwitch == 1 );
	}

	public static int readHaveMotoNum()
	{
		return hasMotoNum = PlayerPrefs.GetInt( HAS_MOTO_NUM, 1 );
	}

	public static bool readIsHaveRate()
	{
		rateSwitch = PlayerPrefs.GetInt( HAS_RATE, 0 );
		return hasRate = ( rateSwitch == 1 );
	}

	public static bool readHasSetFirstDate()
	{
		setFirstDateSwitch = PlayerPrefs.GetInt( HAS_SET_FIRST_DATE, 0 );
		return hasSetFirstDate = ( setFirstDateSwitch == 1 );
	}

	public static bool readHasShowMoreGame()
	{
		showMoreGameSwitch = PlayerPrefs.GetInt( HAS_SHOW_MORE_GAME, 0 );
		return hasShowMoreGame = ( showMoreGameSwitch == 1 );
	}

	public static bool readIsFirstPlay()
	{
		// The default is 1, so a fresh install counts as a first play until setIsFirstPlay(false)
		// is stored.
		firstPlaySwitch = PlayerPrefs.GetInt( IS_FIRST_PLAY, 1 );
		return isFirstPlay = ( firstPlaySwitch == 1 );
	}

	public static bool readIsGravity()
	{
		gravitySwitch = PlayerPrefs.GetInt( IS_GRAVITY, 1 );
		return isGravityControl = ( gravitySwitch == 1 );
	}

	/// <summary>
	/// levelID is one-based; outside 1..dalneroVib_levelTotalNum it returns false and changes no
	/// field.
	/// </summary>
	public static bool ReadLevelIsUnlock( int levelID )
	{
		if ( levelID < 1 || levelID > DalneroClass_LevelsData.dalneroVib_levelTotalNum )
		{
			return false;
		}
		// Level 1 is unlocked by default and all other levels are locked, e.g. levelID 1 with no
		// key yields 1 and true, levelID 2 yields 0 and false.
		levelUnlockSwitch[ levelID - 1 ] = PlayerPrefs.GetInt( IS_LEVEL_UNLOCK[ levelID - 1 ], ( levelID != 1 ) ? 0 : 1 );
		return isLevelUnlock[ levelID - 1 ] = ( levelUnlockSwitch[ levelID - 1 ] == 1 );
	}

	/// <summary>
	/// Bike 0 is owned by default and others are not; there is no range check, so motoID outside
	/// 0..PlayerMotoNum-1 throws IndexOutOfRangeException.
	/// </summary>
	public static bool ReadIsMotoBeBuy( int motoID )
	{
		motoBuySwitch[ motoID ] = PlayerPrefs.GetInt( IS_MOTO_BUY[ motoID ], ( motoID != 0 ) ? 0 : 1 );
		return isMotoBuy[ motoID ] = ( motoBuySwitch[ motoID ] == 1 );
	}

	public static bool ReadIsMotoColorBeBuy( int colorID )
	{
		if ( colorID < 0 || colorID >= DalneroClass_WholeData.MotoColourCount )
		{
			return false;
		}
		motoColorBuySwitch[ colorID ] = PlayerPrefs.GetInt( IS_MOTO_COLOR_BUY[ colorID ], 0 );
		return isMotoColorBuy[ colorID ] = ( motoColorBuySwitch[ colorID ] == 1 );
	}

	public static bool ReadMotoIsUpgrade( int motoID )
	{
		if ( motoID < 0 || motoID >= DalneroClass_WholeData.PlayerMotoNum )
		{
			return false;
		}
		motoUpgradeSwitch[ motoID ] = PlayerPrefs.GetInt( IS_MOTO_UPGRADE[ motoID ], 0 );
		return isMotoUpgrade[ motoID ] = ( motoUpgradeSwitch[ motoID ] == 1 );
	}

	public static bool readIsMusicOn()
	{
		// When no value is stored, music starts on only if DalneroClass_WholeData.IsGoodDevice is
		// true.
		musicSwitch = PlayerPrefs.GetInt( IS_MUSIC_ON, ( !DalneroClass_WholeData.IsGoodDevice ) ? 0 : 1 );
		return isMusicOn = ( musicSwitch == 1 );
	}

	public static bool readIsNotificationOn()
	{
		notificationSwitch = PlayerPrefs.GetInt( IS_NOTIFICATION_ON, 1 );
		return isNotificationOn = ( notificationSwitch == 1 );
	}

	public static bool ReadIsSale()
	{
		onsaleSwitch = PlayerPrefs.GetInt( IS_ON_SALE, 1 );
		return isOnSale = ( onsaleSwitch == 1 );
	}

	public static bool ReadIsSoundOn()
	{
		soundSwitch = PlayerPrefs.GetInt( IS_SOUND_ON, 1 );
		return isSoundOn = ( soundSwitch == 1 );
	}

	/// <summary>
	/// Returns 7 both for an out-of-range levelID and for a level with no stored rank, and in the
	/// out-of-range case the array is left untouched.
	/// </summary>
	public static int readLevelRank( int levelID )
	{
		if ( levelID < 1 || levelID > DalneroClass_LevelsData.dalneroVib_levelTotalNum )
		{
			return 7;
		}
		return levelRank[ levelID - 1 ] = PlayerPrefs.GetInt( LEVEL_RANK[ levelID - 1 ], 7 );
	}

	/// <summary>
	/// Both IDs are one-based; either being out of range returns null without touching the cache,
	/// so callers must handle null.
	/// </summary>
	public static string readLevelTopNameAndScore( int levelID, int rankID )
	{
		if ( levelID < 1 || levelID > DalneroClass_LevelsData.dalneroVib_levelTotalNum )
		{
			return null;
		}
		if ( rankID < 1 || rankID > 3 )
		{
			return null;
		}
		return levelTop3ScoreAndName[ levelID - 1, rankID - 1 ] = PlayerPrefs.GetString( LEVEL_SCORE_AND_NAME[ levelID - 1, rankID - 1 ], "d,N/A,N/A" );
	}

	public static int ReadMoneyValue()
	{
		// Same fallback as readGold: only a negative result from DalneroClass_Terrace.readMoney
		// sends the read to PlayerPrefs, whose default here is 10000.
		currentMoney = DalneroClass_Terrace.readMoney();
		if ( currentMoney < 0 )
		{
			currentMoney = PlayerPrefs.GetInt( MONEY, 10000 );
		}
		return currentMoney;
	}

	/// <summary>
	/// An invalid motoID returns 0 without caching; a valid one with no key gets that bike's
	/// default colour.
	/// </summary>
	public static int ReadMotoColorCurIndex( int motoID )
	{
		if ( motoID < 0 || motoID >= DalneroClass_WholeData.PlayerMotoNum )
		{
			return 0;
		}
		return motoColorIndex[ motoID ] = PlayerPrefs.GetInt( MOTO_COLOR_INDEX[ motoID ], DalneroClass_WholeData.MotoDefaultColourIndex[ motoID ] );
	}

	/// <summary>
	/// No range check, and MOTO_LEVEL is filled only inside init's bike loop, so this needs init to
	/// have run and motoID in range.
	/// </summary>
	public static int ReadCurMotoLevel( int motoID )
	{
		return motoLevel[ motoID ] = PlayerPrefs.GetInt( MOTO_LEVEL[ motoID ], 1 );
	}

	public static int readNextAchievementGetIndex( int achievementID )
	{
		return nextAchievementGetIndex[ achievementID ] = PlayerPrefs.GetInt( NEXT_ACHIEVEMENT_INDEX[ achievementID ], 0 );
	}

	public static string readPlayerName()
	{
		return playerName = PlayerPrefs.GetString( PLAYER_NAME, "Player" );
	}

	public static int readRaceGetMoney()
	{
		return raceGetMoney = PlayerPrefs.GetInt( RACE_GET_MONEY, 0 );
	}

	public static int readRewardVideoCount()
	{
		return rewardVideoCount = PlayerPrefs.GetInt( REWARDVIDEO_COUNT, 0 );
	}

	public static int readSilverCupNum()
	{
		return silverCupNum = PlayerPrefs.GetInt( SILVER_CUP_NUM, 0 );
	}

	public static long readStartSaleTime()
	{
		// long.Parse throws FormatException if the stored string is not a number; a missing key
		// parses the default "0" to 0.
		return startSaleTime = long.Parse( PlayerPrefs.GetString( START_SALE_TIME, "0" ) );
	}

	public static long readStartUpgradeTime( int motoID )
	{
		return startUpgradeTime[ motoID ] = long.Parse( PlayerPrefs.GetString( START_UPGRADE_TIME[ motoID ], "0" ) );
	}

	public static int readUpgradeNum()
	{
		return upgradeNum = PlayerPrefs.GetInt( UPGRADE_NUM, 0 );
	}

	/// <summary>
	/// Writes the cached state back through the setters and then flushes once with
	/// PlayerPrefs.Save. Setters that range-check (bike, track, colour index) skip values that are
	/// out of range. The top-three score strings are not rewritten here; setLevelTopNameAndScore
	/// saves them when it is called.
	/// </summary>
	public static void saveAllData()
	{
		setHasBuySale( hasBuySale );
		setFirst_Date( firstDate );
		setHas_Set_First_Date( hasSetFirstDate );
		setHasLogSecondDayData( hasLogSecondDayData );
		setHasGetDailyBonus( hasGetDailyBonus );
		setHasCreateName( hasCreateName );
		setPlayerName( playerName );
		setHasShowMoreGame( hasShowMoreGame );
		setBestFastSpeed( bestSpeed );
		setUpgradeNum( upgradeNum );
		setBuyColorNum( buyColorNum );
		setHasMotoNum( hasMotoNum );
		setRaceGetMoney( raceGetMoney );
		setCompleteRaceNum( completeRaceNum );
		setGame_Length( gameLength );
		setHasRate( hasRate );
		setIsNotificationOn( isNotificationOn );
		setIsMusicOn( isMusicOn );
		setIsSoundOn( isSoundOn );
		setIsFirstPlay( isFirstPlay );
		setIsOnSale( isOnSale );
		setStartSaleTime( startSaleTime );
		setBronzeCupNum( bronzeCupNum );
		setSilverCupNum( silverCupNum );
		setGold_Cup_Num( goldCupNum );
		// setMoney and setGold first try DalneroClass_Terrace and write PlayerPrefs only when that
		// call returns false.
		setMoney( currentMoney );
		setGold( currentGold );
		setGravity( isGravityControl );
		setCurrentPlayerMotoID( currentPlayerMoto );
		setCurrent_Track_ID( currentTrack );
		setCurrentDate( currentDate );
		setRewardVideoCount( rewardVideoCount );
		for ( int i = 0; i < DalneroClass_WholeData.PlayerMotoNum; i++ )
		{
			setIsMotoUpgrade( i, isMotoUpgrade[ i ] );
			setStartUpgradeTime( i, startUpgradeTime[ i ] );
			setMotoLevel( i, motoLevel[ i ] );
			setIsMotoBeBuy( i, isMotoBuy[ i ] );
			setMotoColorIndex( i, motoColorIndex[ i ] );
		}
		for ( int j = 0; j < DalneroClass_WholeData.MotoColourCount; j++ )
		{
			setIsMotoColorBeBuy( j, isMotoColorBuy[ j ] );
		}
		// Tutorial slots 0 to 7 only, the same as in init.
		for ( int k = 0; k < 8; k++ )
		{
			setHas_Pass_Tutorial( k, hasPassTutorial[ k ] );
		}
		for ( int l = 0; l < DalneroClass_LevelsData.dalneroVib_levelTotalNum; l++ )
		{
			// The level setters take one-based IDs, so the zero-based loop index is shifted by
			// one.
			setLevelRank( l + 1, levelRank[ l ] );
			setIs_Level_Unlock( l + 1, isLevelUnlock[ l ] );
		}
		for ( int m = 0; m < 7; m++ )
		{
			setNextAchievementGetIndex( m, nextAchievementGetIndex[ m ] );
			setCanGetAchievementIndex( m, canGetAchievementIndex[ m ] );
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only flushes pending PlayerPrefs writes; it saves no fields, so values still need a set call
	/// first.
	/// </summary>
	public static void saveData()
	{
		PlayerPrefs.Save();
	}

	public static void setBestFastSpeed( int speed )
	{
		bestSpeed = speed;
		PlayerPrefs.SetInt( BEST_SPEED, speed );
	}

	public static void setBronzeCupNum( int num )
	{
		bronzeCupNum = num;
		PlayerPrefs.SetInt( BRONZE_CUP_NUM, bronzeCupNum );
	}

	public static void setBuyColorNum( int num )
	{
		buyColorNum = num;
		PlayerPrefs.SetInt( BUY_MOTO_COLOR_NUM, num );
	}

	public static void setCanGetAchievementIndex( int achievementID, int canGetIndex )
	{
		canGetAchievementIndex[ achievementID ] = canGetIndex;
		PlayerPrefs.SetInt( CAN_GET_ACHIEVEMENT_INDEX[ achievementID ], canGetIndex );
	}

	public static void setCompleteRaceNum( int num )
	{
		completeRaceNum = num;
		PlayerPrefs.SetInt( COMPLETE_RACE_NUM, num );
	}

	public static void setCurrentDate( int date )
	{
		currentDate = date;
		PlayerPrefs.SetInt( CURRENT_DATE, currentDate );
	}

	/// <summary>
	/// An id outside 0..PlayerMotoNum-1 is ignored, leaving both the field and the stored value
	/// unchanged.
	/// </summary>
	public static void setCurrentPlayerMotoID( int id )
	{
		if ( id >= 0 && id < DalneroClass_WholeData.PlayerMotoNum )
		{
			currentPlayerMoto = id;
			PlayerPrefs.SetInt( CURRENT_PLAYERMOTO, currentPlayerMoto );
		}
	}

	/// <summary>
	/// The range comes from Max_TrackCount, not the level count; out-of-range ids are ignored.
	/// </summary>
	public static void setCurrent_Track_ID( int id )
	{
		if ( id >= 0 && id < DalneroClass_WholeData.Max_TrackCount )
		{
			currentTrack = id;
			PlayerPrefs.SetInt( CURRENT_TRACK, currentTrack );
		}
	}

	public static void setFirst_Date( int temp )
	{
		firstDate = temp;
		PlayerPrefs.SetInt( FIRST_DATE, firstDate );
	}

	public static void setGame_Length( int tempMinute )
	{
		gameLength = tempMinute;
		PlayerPrefs.SetInt( GAME_LENGTH, gameLength );
	}

	public static void setGold( int gold )
	{
		currentGold = gold;
		// Gold is written to PlayerPrefs only when DalneroClass_Terrace.saveCoins returns false;
		// when it returns true the local key is left as it was.
		if ( !DalneroClass_Terrace.saveCoins( currentGold ) )
		{
			PlayerPrefs.SetInt( GOLD, currentGold );
		}
	}

	public static void setGold_Cup_Num( int num )
	{
		goldCupNum = num;
		PlayerPrefs.SetInt( GOLD_CUP_NUM, goldCupNum );
	}

	public static void setGravity( bool temp )
	{
		isGravityControl = temp;
		PlayerPrefs.SetInt( IS_GRAVITY, ( !isGravityControl ) ? 0 : 1 );
	}

	public static void setHasBuySale( bool temp )
	{
		hasBuySale = temp;
		PlayerPrefs.SetInt( HAS_BUY_SALE, ( !hasBuySale ) ? 0 : 1 );
	}

	public static void setHasCreateName( bool temp )
	{
		hasCreateName = temp;
		PlayerPrefs.SetInt( HAS_CREATE_NAME, ( !hasCreateName ) ? 0 : 1 );
	}

	public static void setHasGetDailyBonus( bool temp )
	{
		hasGetDailyBonus = temp;
		PlayerPrefs.SetInt( HAS_GET_TODAY_BONUS, ( !hasGetDailyBonus ) ? 0 : 1 );
	}

	public static void setHasLogSecondDayData( bool temp )
	{
		hasLogSecondDayData = temp;
		PlayerPrefs.SetInt( HAS_LOG_SECOND_DAY_DATA, ( !hasLogSecondDayData ) ? 0 : 1 );
	}

	public static void setHasMotoNum( int num )
	{
		hasMotoNum = num;
		PlayerPrefs.SetInt( HAS_MOTO_NUM, num );
	}

	/// <summary>
	/// No range check; tutorialID must be valid for both HAS_PASS_TUTORIAL and hasPassTutorial.
	/// </summary>
	public static void setHas_Pass_Tutorial( int tutorialID, bool temp )
	{
		hasPassTutorial[ tutorialID ] = temp;
		PlayerPrefs.SetInt( HAS_PASS_TUTORIAL[ tutorialID ], ( !temp ) ? 0 : 1 );
	}

	public static void setHasRate( bool temp )
	{
		hasRate = temp;
		PlayerPrefs.SetInt( HAS_RATE, ( !hasRate ) ? 0 : 1 );
	}

	public static void setHas_Set_First_Date( bool temp )
	{
		hasSetFirstDate = temp;
		PlayerPrefs.SetInt( HAS_SET_FIRST_DATE, ( !hasSetFirstDate ) ? 0 : 1 );
	}

	public static void setHasShowMoreGame( bool temp )
	{
		hasShowMoreGame = temp;
		PlayerPrefs.SetInt( HAS_SHOW_MORE_GAME, ( !hasShowMoreGame ) ? 0 : 1 );
	}

	public static void setIsFirstPlay( bool temp )
	{
		isFirstPlay = temp;
		PlayerPrefs.SetInt( IS_FIRST_PLAY, ( !isFirstPlay ) ? 0 : 1 );
	}

	/// <summary>
	/// levelID is one-based and out-of-range IDs are ignored.
	/// </summary>
	public static void setIs_Level_Unlock( int levelID, bool temp )
	{
		if ( levelID >= 1 && levelID <= DalneroClass_LevelsData.dalneroVib_levelTotalNum )
		{
			isLevelUnlock[ levelID - 1 ] = temp;
			PlayerPrefs.SetInt( IS_LEVEL_UNLOCK[ levelID - 1 ], ( !temp ) ? 0 : 1 );
		}
	}

	/// <summary>
	/// Returns a zero-based index read only from the cached flags, not PlayerPrefs, and assumes at
	/// least 40 levels. Each pass first checks whether level i is unlocked and i+1 is not; if not,
	/// it returns 39 whenever level 39 is unlocked. Example: levels 0 to 2 unlocked and 3 to 39
	/// locked give 2 at i = 2. With all levels unlocked, pass i = 0 fails the first test and
	/// returns 39. With level 0 locked and level 39 locked, the result is -1.
	/// </summary>
	public static int getUnlockLevel()
	{
		for ( int i = 0; i < 39; i++ )
		{
			if ( isLevelUnlock[ i ] && !isLevelUnlock[ i + 1 ] )
			{
				return i;
			}
			if ( isLevelUnlock[ 39 ] )
			{
				return 39;
			}
		}
		return -1;
	}

	/// <summary>
	/// No range check, unlike setIsMotoUpgrade; motoID must lie within 0..PlayerMotoNum-1.
	/// </summary>
	public static void setIsMotoBeBuy( int motoID, bool temp )
	{
		isMotoBuy[ motoID ] = temp;
		PlayerPrefs.SetInt( IS_MOTO_BUY[ motoID ], ( !isMotoBuy[ motoID ] ) ? 0 : 1 );
	}

	public static void setIsMotoColorBeBuy( int colorID, bool temp )
	{
		if ( colorID >= 0 && colorID < DalneroClass_WholeData.MotoColourCount )
		{
			isMotoColorBuy[ colorID ] = temp;
			PlayerPrefs.SetInt( IS_MOTO_COLOR_BUY[ colorID ], ( !isMotoColorBuy[ colorID ] ) ? 0 : 1 );
		}
	}

	public static void setIsMotoUpgrade( int motoID, bool temp )
	{
		if ( motoID >= 0 && motoID < DalneroClass_WholeData.PlayerMotoNum )
		{
			isMotoUpgrade[ motoID ] = temp;
			PlayerPrefs.SetInt( IS_MOTO_UPGRADE[ motoID ], ( !isMotoUpgrade[ motoID ] ) ? 0 : 1 );
		}
	}

	public static void setIsMusicOn( bool temp )
	{
		isMusicOn = temp;
		PlayerPrefs.SetInt( IS_MUSIC_ON, ( !temp ) ? 0 : 1 );
	}

	public static void setIsNotificationOn( bool temp )
	{
		isNotificationOn = temp;
		PlayerPrefs.SetInt( IS_NOTIFICATION_ON, ( !temp ) ? 0 : 1 );
	}

	public static void setIsOnSale( bool temp )
	{
		isOnSale = temp;
		PlayerPrefs.SetInt( IS_ON_SALE, ( !isOnSale ) ? 0 : 1 );
	}

	public static void setIsSoundOn( bool temp )
	{
		isSoundOn = temp;
		PlayerPrefs.SetInt( IS_SOUND_ON, ( !temp ) ? 0 : 1 );
	}

	public static void setLevelRank( int levelID, int rank )
	{
		if ( levelID >= 1 && levelID <= DalneroClass_LevelsData.dalneroVib_levelTotalNum )
		{
			levelRank[ levelID - 1 ] = rank;
			PlayerPrefs.SetInt( LEVEL_RANK[ levelID - 1 ], levelRank[ levelID - 1 ] );
		}
	}

	/// <summary>
	/// Stores the string as given; with default values it reads back as "d,N/A,N/A", three
	/// comma-separated fields, so callers should write the same layout.
	/// </summary>
	public static void setLevelTopNameAndScore( int levelID, int rankID, string temp )
	{
		if ( levelID >= 1 && levelID <= DalneroClass_LevelsData.dalneroVib_levelTotalNum && rankID >= 1 && rankID <= 3 )
		{
			levelTop3ScoreAndName[ levelID - 1, rankID - 1 ] = temp;
			PlayerPrefs.SetString( LEVEL_SCORE_AND_NAME[ levelID - 1, rankID - 1 ], levelTop3ScoreAndName[ levelID - 1, rankID - 1 ] );
		}
	}

	public static void setMoney( int money )
	{
		currentMoney = money;
		if ( !DalneroClass_Terrace.saveMoney( currentMoney ) )
		{
			PlayerPrefs.SetInt( MONEY, currentMoney );
		}
	}

	public static void setMotoColorIndex( int motoID, int colorID )
	{
		// Both IDs are range-checked, and an invalid pair is ignored without any write.
		if ( motoID >= 0 && motoID < DalneroClass_WholeData.PlayerMotoNum && colorID >= 0 && colorID < DalneroClass_WholeData.MotoColourCount )
		{
			motoColorIndex[ motoID ] = colorID;
			PlayerPrefs.SetInt( MOTO_COLOR_INDEX[ motoID ], motoColorIndex[ motoID ] );
		}
	}

	/// <summary>
	/// No range check; motoID must be valid and init must have built the MOTO_LEVEL key.
	/// </summary>
	public static void setMotoLevel( int motoID, int level )
	{
		motoLevel[ motoID ] = level;
		PlayerPrefs.SetInt( MOTO_LEVEL[ motoID ], motoLevel[ motoID ] );
	}

	public static void setNextAchievementGetIndex( int achievementID, int nextIndex )
	{
		nextAchievementGetIndex[ achievementID ] = nextIndex;
		PlayerPrefs.SetInt( NEXT_ACHIEVEMENT_INDEX[ achievementID ], nextIndex );
	}

	public static void setPlayerName( string nameStr )
	{
		playerName = nameStr;
		PlayerPrefs.SetString( PLAYER_NAME, playerName );
	}

	public static void setRaceGetMoney( int num )
	{
		raceGetMoney = num;
		PlayerPrefs.SetInt( RACE_GET_MONEY, num );
	}

	public static void setRewardVideoCount( int count )
	{
		rewardVideoCount = count;
		PlayerPrefs.SetInt( REWARDVIDEO_COUNT, rewardVideoCount );
	}

	public static void setSilverCupNum( int num )
	{
		silverCupNum = num;
		PlayerPrefs.SetInt( SILVER_CUP_NUM, silverCupNum );
	}

	public static void setStartSaleTime( long temp )
	{
		startSaleTime = temp;
		// Written as a decimal string so that readStartSaleTime can read it back with long.Parse.
		PlayerPrefs.SetString( START_SALE_TIME, startSaleTime.ToString() );
	}

	public static void setStartUpgradeTime( int motoID, long temp )
	{
		startUpgradeTime[ motoID ] = temp;
		// Same string storage as the sale time; readStartUpgradeTime reads it back with
		// long.Parse.
		PlayerPrefs.SetString( START_UPGRADE_TIME[ motoID ], startUpgradeTime[ motoID ].ToString() );
	}

	public static void setUpgradeNum( int num )
	{
		upgradeNum = num;
		PlayerPrefs.SetInt( UPGRADE_NUM, num );
	}
}

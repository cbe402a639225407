/*
 * Holds game-wide constants and builds player-facing text. The constants cover store package
 * names, ad and conversion ids, icon paths, analytics labels and stage numbers. The text covers
 * notifications, sharing, rating, invites and score taunts. Localized lists are built lazily from
 * TextStrings into static arrays, and each cached getter calls CheckLanguage first, which drops
 * all four arrays when the language code differs from the last one seen. Most getters return one
 * random entry through WelrinorRandom.pickRandom, while the notification getter shuffles and
 * returns the whole array. Boo and chasing messages skip the cache, using one localized row
 * outside English and built-in English strings with the game link otherwise.
 */
using UnityEngine;
using Welrinor;
using rowIds = Google2u.Localization.rowIds;

/// <summary>
/// Only static and const members plus nested constant classes, so callers use it without an
/// instance.
/// </summary>
public class Communicator {
    public const string DEFAULT_CHINESE_CODE = "ZH-CN";

    public const string IOS_APP_ID = "<IOS_APP_ID>";

    public const string MOGAS_IDENTITY = "<COGNITO_IDENTITY_POOL_ID>";

    public const string GAME_NAME = "Space Cats Pop";
    public const string WEBSITE_LINK = "spacecatspop.example";
    public const string WEBSITE_URI = "http://spacecatspop.example";

    public const string PACKAGE_NAME = "com.calvolin.SpaceCatsPop";
    public const string PACKAGE_NAME_AMAZON = "com.calvolin.SpaceCatsPop";
    public const string PACKAGE_NAME_UNDERGROUND = "com.calvolin.SpaceCatsPop.underground";    
    public const string BUNDLE_ID = "com.calvolin.SpaceCatsPop";
	public const string IOS_URL_SCHEME = "spacecatspop";

    
    public const string LEVEL_CONFIG_FOLDER_PATH = "https://s3.amazonaws.com/spacecatspop.example/ref/";
    

    public const string MY_GOOGLE_DEV_URL = "market://search?q=pub:CalvoLin";
    /// <summary>
    /// A static field rather than a const, so its value can change at runtime; nothing in this
    /// class reads it.
    /// </summary>
    public static bool HAS_TWO_AMAZON_APPS = false;
    public static string[] MY_IOS_APPS = new string[] { "babywitch", "babychocolateland", "babypetrescue", "veggieparty", "bubbleblossom", "bubbleshooterwitch",
        "bubblebirdspop", "gummypop", "bubblefarmer", "bubblefrozenmania", "frozenbubblemania", "spacecatspop", "bubblebabies", "pandabubblepop", "cookiecheescake", "witchpop" };
    /// <summary>
    /// Lazily filled caches of localized text. A null value means the array is not yet built for
    /// the current language, and CheckLanguage resets all four to null together.
    /// </summary>
    private static string[] missYouText = null;
    private static string[] sharingText = null;
    private static string[] rateMeText = null;
    private static string[] inviteFacebook = null;
    /// <summary>
    /// Fixed pool of interstitial image addresses that GetMyPromoPicPath draws from. It does not
    /// depend on language and is never reset.
    /// </summary>
    private static string[] myPromoPics = new string[] {"https://s3.amazonaws.com/spacecatspop.example/ref/interstitials/1.png",
        "https://s3.amazonaws.com/spacecatspop.example/ref/interstitials/2.png",
        "https://s3.amazonaws.com/spacecatspop.example/ref/interstitials/3.png",
        "https://s3.amazonaws.com/spacecatspop.example/ref/interstitials/4.png"};
    /// <summary>
    /// Language code the caches were built for. Starting as null makes the first CheckLanguage see
    /// a change, which only clears arrays that are already null.
    /// </summary>
    private static string lastLanguage = null;


    public class AdwordsConversion
    {
        public const string IosConversionId = "<ADWORDS_CONVERSION_ID>";
        public const string IosAppOpenLabel = "<ADWORDS_APP_OPEN_LABEL>";
        public const string IosInAppLabel = "<ADWORDS_IN_APP_LABEL>";
    }

    public class AdmobUnits
    {
        public class Ios
        {
            public const string Interstitial = "<ADMOB_IOS_INTERSTITIAL_UNIT_ID>";
            public const string RewardedVideo = "<ADMOB_IOS_REWARDED_VIDEO_UNIT_ID>";

            public const string InterstitialChartboost = "<ADMOB_IOS_INTERSTITIAL_CHARTBOOST_UNIT_ID>";
        }
        public class Android
        {
            public const string Interstitial = "<ADMOB_ANDROID_INTERSTITIAL_UNIT_ID>";
            public const string RewardedVideo = "<ADMOB_ANDROID_REWARDED_VIDEO_UNIT_ID>";

            public const string InterstitialChartboost = "<ADMOB_ANDROID_INTERSTITIAL_CHARTBOOST_UNIT_ID>";
        }
    }

    public class GameIcons {
        public const string Android         = "Assets/GameIcons/gameicon-android.png";
        public const string Underground     = "Assets/GameIcons/gameicon-underground.png";
    }

    public class AndroidNotificationIcons {
        public const string CURRENCY_ICON = "currency";
        public const string LIFE_ICON = "life";
        public const string SPIN_WHEEL_ICON = "spinwheel";
        public const string DEFAULT_ICON = "gameicon";
        public const string PUFFY_ICON = "puffy";
    }

    /// <summary>
    /// Chooses the package name for the current store build. The underground check comes first, so
    /// a build where both IsAmazonUnderground and IsAmazon are true gets the underground name. With
    /// the values here, the Amazon and default names are the same string.
    /// </summary>
    public static string PACKAGE
    {
        get
        {
            if (Welrinor.WelrinorLibSetting.IsAmazonUnderground())
                return PACKAGE_NAME_UNDERGROUND;
            if (Welrinor.WelrinorLibSetting.IsAmazon())
                return PACKAGE_NAME_AMAZON;
            return PACKAGE_NAME;
        }
    }

    /// <summary>
    /// Maps a Facebook app id to a game name by exact string match. Any unknown id returns
    /// string.Empty rather than null, and a null id also falls to the default branch.
    /// </summary>
    public static string GetMogasGameIdFromFbGameId(string fbGameId)
    {
        switch(fbGameId)
        {
            case "<FB_APP_ID_BABY_PET_RESCUE>": return "BabyPetRescue";
            case "<FB_APP_ID_BABY_WITCH>": return "BabyWitch";
            case "<FB_APP_ID_VEGGIE_PARTY>": return "VeggieParty";
            case "<FB_APP_ID_BUBBLE_BLOSSOM>": return "BubbleBlossom";
            case "<FB_APP_ID_BUBBLE_SHOOTER_WITCH>": return "BubbleShooterWitch";
            case "<FB_APP_ID_BABY_BUBBLE_BIRD>": return "BabyBubbleBird";
            case "<FB_APP_ID_BUBBLE_BIRDS_POP>": return "BubbleBirdsPop";
            case "<FB_APP_ID_GUMMY_POP>": return "GummyPop";
            case "<FB_APP_ID_BUBBLE_FARMER>": return "BubbleFarmer";
            case "<FB_APP_ID_BUBBLE_FROZEN_MANIA>": return "BubbleFrozenMania";
            case "<FB_APP_ID_SPACE_CATS_POP>": return "SpaceCatsPop";
            default: return string.Empty;
        }
    }
    /// <summary>
    /// Appended after a space or dash in share and taunt texts, so changing it changes every
    /// link-bearing message.
    /// </summary>
    private static string GAME_LINK { get { return WEBSITE_LINK; } }

    #region Promo for Interstitial for Images

    /// <summary>
    /// Returns one of the four promo image addresses at random on every call; nothing is cached.
    /// </summary>
    public static string GetMyPromoPicPath()
    {
        return WelrinorRandom.pickRandom(myPromoPics);
    }
    #endregion

    #region Sharing dialog
    /// <summary>
    /// Must run before any cached array is read. A language switch clears every cache at once,
    /// including ones the current getter doesn't use, so each later getter rebuilds in the new
    /// language.
    /// </summary>
    private static void CheckLanguage() {
		if (lastLanguage != TextStrings.Instance.LanguageCode) {
			missYouText = null;
			sharingText = null;
			rateMeText = null;
			inviteFacebook = null;
		}
		lastLanguage = TextStrings.Instance.LanguageCode;		
	}

	/// <summary>
	/// Builds the ten notification texts once per language and returns the cached array itself
	/// rather than a single pick.
	/// </summary>
	public static string[] GetMissYouNotificationText() {
		CheckLanguage();
		if (missYouText == null) {
			missYouText = new string[] {
				TextStrings.Get (rowIds.ID_NOTI_MSG_1),
				TextStrings.Get (rowIds.ID_NOTI_MSG_2),
				TextStrings.Get (rowIds.ID_NOTI_MSG_3),
				TextStrings.Get (rowIds.ID_NOTI_MSG_4),
				TextStrings.Get (rowIds.ID_NOTI_MSG_5),
				TextStrings.Get (rowIds.ID_NOTI_MSG_6),
				TextStrings.Get (rowIds.ID_NOTI_MSG_7),
				TextStrings.Get (rowIds.ID_NOTI_MSG_8),
				TextStrings.Get (rowIds.ID_NOTI_MSG_9),
				TextStrings.Get (rowIds.ID_NOTI_MSG_10),
			};
		}
		// The result of Shuffle is not assigned, so the returned order relies on it reordering the
		// cached array in place. Any caller still holding an earlier result sees that order change
		// too.
		missYouText.Shuffle ();
		return missYouText;
	}

	public static string GetSharingTextWithoutLink() {
		CheckLanguage();
		// GAME_NAME is formatted into each of the fifteen texts when the array is built, so later
		// calls only pick from ready strings.
		if (sharingText == null) {
			sharingText = new string[] {
				TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_1,GAME_NAME),
				TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_2,GAME_NAME),
				TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_3,GAME_NAME),
				TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_4,GAME_NAME),
				TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_5,GAME_NAME),
				TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_6,GAME_NAME),
				TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_7,GAME_NAME),
                TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_8,GAME_NAME),
                TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_9,GAME_NAME),
                TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_10,GAME_NAME),
                TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_11,GAME_NAME),
                TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_12,GAME_NAME),
                TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_13,GAME_NAME),
                TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_14,GAME_NAME),
                TextStrings.GetFmt (rowIds.ID_SHARE_TEXT_15,GAME_NAME)
			};
		}
        return WelrinorRandom.pickRandom(sharingText);
    }

    /// <summary>
    /// Example: a picked text T gives "T " followed by GAME_LINK. The link is the only part that is
    /// not localized.
    /// </summary>
    public static string GetSharingText()
    {
        return GetSharingTextWithoutLink() + " " + GAME_LINK;
    }
    #endregion


    /// <summary>
    /// Returns one of seven localized rate-me texts, rebuilt only after a language change.
    /// </summary>
    public static string RateMeDialog() {
		CheckLanguage();
		if (rateMeText == null)
		{
			rateMeText = new string[] { TextStrings.Get (rowIds.ID_RATE_TEXT_1),
				TextStrings.Get (rowIds.ID_RATE_TEXT_2),
				TextStrings.Get (rowIds.ID_RATE_TEXT_3),
				TextStrings.Get (rowIds.ID_RATE_TEXT_4),
				TextStrings.Get (rowIds.ID_RATE_TEXT_5),
				TextStrings.Get (rowIds.ID_RATE_TEXT_6),
				TextStrings.Get (rowIds.ID_RATE_TEXT_7)
			};
		}

		return WelrinorRandom.pickRandom (rateMeText);
	}

	public static string FbInviteDialog()
	{
		CheckLanguage();
		if (inviteFacebook == null)
		{
			// The plain ID_PLAY_FRIENDS row sits in the same pool as the seven invite texts, so it
			// is one of eight candidates.
			inviteFacebook = new string[] { TextStrings.Get (rowIds.ID_PLAY_FRIENDS),
				TextStrings.Get (rowIds.ID_INVITE_FRIENDS_TEXT_1),
				TextStrings.Get (rowIds.ID_INVITE_FRIENDS_TEXT_2),
				TextStrings.Get (rowIds.ID_INVITE_FRIENDS_TEXT_3),
				TextStrings.Get (rowIds.ID_INVITE_FRIENDS_TEXT_4),
				TextStrings.Get (rowIds.ID_INVITE_FRIENDS_TEXT_5),
				TextStrings.Get (rowIds.ID_INVITE_FRIENDS_TEXT_6),
				TextStrings.Get (rowIds.ID_INVITE_FRIENDS_TEXT_7)
            };
		}

		return WelrinorRandom.pickRandom (inviteFacebook);
	}

	/// <summary>
	/// Not cached and does not call CheckLanguage; the language is read on every call. Outside
	/// English one localized row is returned, and in English one of five fixed strings, each ending
	/// with the game link.
	/// </summary>
	public static string GetBooMessage()
	{
		if (!TextStrings.Instance.IsEnglish())
			return TextStrings.Get (rowIds.ID_BOO_TEXT);
		return WelrinorRandom.pickRandom (string.Format("Ha ha, I beat your score buddy! - {0}", GAME_LINK),
			string.Format("I am the best, you cannot beat me! - {0}", GAME_LINK),
			string.Format("Dare to catch me if you can? I am the king! - {0}", GAME_LINK),
			string.Format("You think you can beat me? - {0}", GAME_LINK),
			string.Format("I just beat you in this game, buddy! - {0}", GAME_LINK));
	}

	public static string GetBooMessage(int level)
	{
		// The level is passed as the format argument of the localized row; for example, level 12
		// fills its placeholder with 12.
		if (!TextStrings.Instance.IsEnglish())
			return TextStrings.GetFmt(rowIds.ID_BOO_LEVEL_TEXT, level);
		return WelrinorRandom.pickRandom (GetBooMessage(), WelrinorRandom.pickRandom (string.Format("Ha ha, I beat your score in level {0} - {1}", level, GAME_LINK),
			string.Format("Who's the boss now? I beat your score in level {0} - {1}", level, GAME_LINK),
			string.Format("Catch me if you can? I am leading in level {0} - {2}", level, GAME_NAME, GAME_LINK)
			));
	}

	/// <summary>
	/// Same shape as the generic boo message, but with three English taunts and its own localized
	/// row.
	/// </summary>
	public static string GetChasingMessage()
	{
		if (!TextStrings.Instance.IsEnglish())
			return TextStrings.Get (rowIds.ID_CHASING_TEXT);
		return WelrinorRandom.pickRandom (string.Format("Ha ha, I beat you score buddy - {0} !!!", GAME_LINK),
			string.Format("I am the best, you cannot beat me - {0}", GAME_LINK),
			string.Format("Dare to catch me if you can? I am the king - {0}", GAME_LINK));
	}

	public static string GetChasingMessage(int level)
	{
		if (!TextStrings.Instance.IsEnglish())
			return TextStrings.GetFmt (rowIds.ID_CHASING_LEVEL_TEXT, level);
		// Uses the same two-stage pick and the same three level texts as the level boo message,
		// with the generic chasing message as the other choice.
		return WelrinorRandom.pickRandom(GetChasingMessage(), WelrinorRandom.pickRandom(string.Format("Ha ha, I beat your score in level {0} - {1}", level, GAME_LINK),
			string.Format("Who's the boss now? I beat your score in level {0} - {1}", level, GAME_LINK),
			string.Format("Catch me if you can? I am leading in level {0} - {2}", level, GAME_NAME, GAME_LINK)
			));
	}
}

namespace Welrinor
{
    /// <summary>
    /// Constants grouped by nested classes; the nesting only organizes the names.
    /// </summary>
    public class Constants 
    {
        /// <summary>
        /// Fixed integer ids 0 through 5, one per named stage; any code comparing against them
        /// depends on these exact numbers.
        /// </summary>
        public class Levels 
        {
            public const int PRELOADER = 0;
            public const int UILOADER = 1;
            public const int GAMELOADER = 2;
            public const int MENU = 3;
            public const int MAP = 4;
            public const int GAME = 5;
        }


        public class Analytics
        {
            /// <summary>
            /// String labels for where a purchase was started, passed to analytics as plain text.
            /// </summary>
            public class PurchaseSource
            {
                public const string BUY_DIALOG = "BuyDialog";
                public const string IN_APP_BUTTON = "InAppButton";
                public const string MAP_AD_POPUP = "MapAdPopup";
                public const string MAP_AD_POPUP_SALE = "MapAdPopup.Sale";
                public const string LEVELUP_BUTTON = "LevelUpButton";
                public const string SHOP = "Shop";
                public const string CONTINUE = "Continue";
                public const string BOOST = "Boost";
                public const string LIFE = "Life";
                public const string SALE_BUTTON = "SaleButton";
				public const string SPIN_WHEEL = "SpinWheel";
            };

            public class Notifications
            {
                public const string CATEGORY = "Notifications";
            };

            public class Currency
            {
                public const string GEMS = "Gems";
                public const string BOOST = "Boost";

                public const string ADD = "Added";
                public const string SPEND = "Spend";
            };

			public class Social
			{
				public const string SHARED = "Shared";
				public const string VIDEO = "Buy";
				public const string PHOTO = "Gifted";
				public const string GIFT = "Spend";
			};

            /// <summary>
            /// Integer slot numbers for analytics custom dimensions. The numbers are not in
            /// declaration order (LEVEL_NUM is 8, GEMS_COUNT 9, LEVEL_CONFIG_VERSION 10), so a slot
            /// is identified only by its value.
            /// </summary>
            public class CustomDimensions
            {
                public const int ADVERTISTING_ID = 1;
                public const int DEVICE_ID = 2;
                public const int MOGAS_ID = 3;
                public const int GAME_SERVICE_ID = 4;
                public const int FB_ID = 5;
                public const int GAME_LANGUAGE = 6;
                public const int SESSION_COUNT = 7;
                public const int LEVEL_CONFIG_VERSION = 10;
                public const int LEVEL_NUM = 8;
                public const int GEMS_COUNT = 9;
            };

            /// <summary>
            /// Category and method labels for login events.
            /// </summary>
            public class Login
            {
                public const string CATEGORY = "Login";
                public const string DEFAULT = "Default";
                public const string FACEBOOK = "Facebook";
                public const string TWITTER = "Twitter";
                public const string GAME_CENTER = "GameCenter";
                public const string GOOGLE = "Google";
            };

            /// <summary>
            /// CATEGORY is the grouping string for button events, and the remaining strings label
            /// individual buttons.
            /// </summary>
            public class Buttons
            {
                public const string CATEGORY                        = "Button";
                public const string RATE_ME                         = "Rate Me";
                public const string PLUS_ONE                        = "PlusOne";

                public const string FB_LOGIN                        = "FacebookLogin";
                public const string GUEST_LOGIN                     = "GuestLogin";
                public const string BUY_DIALOG                      = "BuyDialog";
                public const string THEME_CHARACTER_SELECTED        = "ThemeCharacterSelected";
                public const string THEME_DRAGON_SELECTED           = "ThemeDragonSelected";
                public const string CROSSPROMO                      = "WelrinorCrossPromo";
                public const string MAP_CROSSPROMO_BUTTON           = "MapCrossPromo";
                public const string GAME_CROSSPROMO_BUTTON          = "GameCrossPromo";
            }

            /// <summary>
            /// ACTION is the shared event name for map button clicks, and the other strings name
            /// the button that fired it.
            /// </summary>
            public class MapButtons
            {
                public const string ACTION                      = "MapButtonClicked";
                public const string MAP_QUEST_BUTTON            = "MapQuest";
                public const string MAP_THEME_BUTTON            = "MapTheme";
                public const string MAP_WHATSNEXT_BUTTON        = "MapWhatsNext";
                public const string MAP_ADDFRIEND_BUTTON        = "MapAddFriend";
                public const string MAP_SPINWHEEL_BUTTON        = "MapSpinWheel";
                public const string MAP_LOCALGIFT_BUTTON        = "MapLocalGift";
                public const string MAP_INAPPPRODUCT_BUTTON     = "MapInAppProduct";
                public const string MAP_SALE_BUTTON             = "MapSale";
                public const string MAP_REWARDEDVIDEO_BUTTON    = "MapRewardedVideo";
            }
        };
    };
};

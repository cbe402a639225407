// Generated sheet table: the Localization sheet as Google2u exports it, one LocalizationRow per sheet row.
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// One shared table of 53 rows: three header rows of language codes, names and native names,
	/// then one row per text id.
	/// </summary>
	public sealed class Localization
	{
		/// <summary>
		/// A member's number is its row's position. Insert or reorder a member only together with
		/// its rows.Add line, or every later lookup reads the wrong text.
		/// </summary>
		public enum rowIds
		{
			/// <summary>
			/// Indexes 0 to 2 are the header rows, whose cells name the columns instead of holding
			/// texts.
			/// </summary>
			HEADER_CODE,
			HEADER_UNITY_CODE,
			HEADER_VALUE,
			/// <summary>
			/// Indexes 3 to 12 are ten notification texts.
			/// </summary>
			ID_NOTI_MSG_1,
			ID_NOTI_MSG_2,
			ID_NOTI_MSG_3,
			ID_NOTI_MSG_4,
			ID_NOTI_MSG_5,
			ID_NOTI_MSG_6,
			ID_NOTI_MSG_7,
			ID_NOTI_MSG_8,
			ID_NOTI_MSG_9,
			ID_NOTI_MSG_10,
			/// <summary>
			/// Indexes 13 to 27 are fifteen share texts, each with a {0} composite-format slot.
			/// </summary>
			ID_SHARE_TEXT_1,
			ID_SHARE_TEXT_2,
			ID_SHARE_TEXT_3,
			ID_SHARE_TEXT_4,
			ID_SHARE_TEXT_5,
			ID_SHARE_TEXT_6,
			ID_SHARE_TEXT_7,
			ID_SHARE_TEXT_8,
			ID_SHARE_TEXT_9,
			ID_SHARE_TEXT_10,
			ID_SHARE_TEXT_11,
			ID_SHARE_TEXT_12,
			ID_SHARE_TEXT_13,
			ID_SHARE_TEXT_14,
			ID_SHARE_TEXT_15,
			/// <summary>
			/// Indexes 28 to 34 are seven rating prompts.
			/// </summary>
			ID_RATE_TEXT_1,
			ID_RATE_TEXT_2,
			ID_RATE_TEXT_3,
			ID_RATE_TEXT_4,
			ID_RATE_TEXT_5,
			ID_RATE_TEXT_6,
			ID_RATE_TEXT_7,
			/// <summary>
			/// This is index 35, followed by the seven invitation texts at 36 to 42.
			/// </summary>
			ID_PLAY_FRIENDS,
			ID_INVITE_FRIENDS_TEXT_1,
			ID_INVITE_FRIENDS_TEXT_2,
			ID_INVITE_FRIENDS_TEXT_3,
			ID_INVITE_FRIENDS_TEXT_4,
			ID_INVITE_FRIENDS_TEXT_5,
			ID_INVITE_FRIENDS_TEXT_6,
			ID_INVITE_FRIENDS_TEXT_7,
			/// <summary>
			/// Indexes 43 to 46: the two level variants carry a {0} slot, and the other two have
			/// none.
			/// </summary>
			ID_BOO_TEXT,
			ID_BOO_LEVEL_TEXT,
			ID_CHASING_TEXT,
			ID_CHASING_LEVEL_TEXT,
			ID_UNLOCKED,
			ID_NEWAPP_1,
			ID_NEWAPP_2,
			ID_EXIT_DIALOG,
			ID_YES,
			/// <summary>
			/// The last member is index 52, and rows ends with its row, so the table has 53
			/// entries.
			/// </summary>
			ID_LOVE
		}

		/// <summary>
		/// Created once by the private constructor on first use of the class, so the rows are added
		/// a single time.
		/// </summary>
		private static readonly Localization instance = new Localization();

		public static Localization Instance
		{
			get { return instance; }
		}

		// Rows are added in rowIds order, so a rowIds value is its row's index.
		private readonly List<LocalizationRow> rows = new List<LocalizationRow>();

		/// <summary>
		/// The three header rows get their id cell as a plain string, while every text row goes
		/// through Row, which takes the id from the enum.
		/// </summary>
		private Localization()
		{
			// The column order after the id is 22 language codes from EN to FI, then two empty
			// columns, and every row below follows this order.
			rows.Add(new LocalizationRow("HEADER_CODE", "EN", "FR", "DE", "IT", "ES", "PT", "RU", "VI", "IN", "AR", "TH", "CS", "ZH-TW", "ZH-CN", "KO", "JA", "TR", "NL", "DA", "SV", "NB", "FI", "", ""));
			// Uses the same columns as the code row, with one English language name per code.
			rows.Add(new LocalizationRow("HEADER_UNITY_CODE", "English", "French", "German", "Italian", "Spanish", "Portuguese", "Russian", "Vietnamese", "Indonesian", "Arabic", "Thai", "Czech", "ChineseTraditional", "ChineseSimplified", "Korean", "Japanese", "Turkish", "Dutch", "Danish", "Swedish", "Norwegian", "Finnish", "", ""));
			// Each language's name in its own script, in the same column order.
			rows.Add(new LocalizationRow("HEADER_VALUE", "English", "Français", "Deutsch", "Italiano", "Español", "Português", "Русский", "Tiếng Việt", "Bahasa Indonesia", "العربية", "ไทย", "Čeština", "繁體中文", "简体中文", "한국어", "日本語", "Türkçe", "Nederlands", "Dansk", "Svenska", "Norsk", "Suomi", "", ""));
			// ID_NOTI_MSG_1 is index 3, so this row becomes rows[3].
			rows.Add(Row(rowIds.ID_NOTI_MSG_1, "We miss you! Come back and pop some bubbles.", "Tu nous manques ! Reviens éclater des bulles."));
			// Every Row call passes the English text first and its French text second.
			rows.Add(Row(rowIds.ID_NOTI_MSG_2, "The cats are waiting for you!", "Les chats t'attendent !"));
			rows.Add(Row(rowIds.ID_NOTI_MSG_3, "Your bubbles miss you. Time to play!", "Tes bulles s'ennuient. C'est l'heure de jouer !"));
			rows.Add(Row(rowIds.ID_NOTI_MSG_4, "Come back, a new level is waiting!", "Reviens, un nouveau niveau t'attend !"));
			rows.Add(Row(rowIds.ID_NOTI_MSG_5, "Long time no see! Ready for a quick game?", "Ça fait longtemps ! Une petite partie ?"));
			rows.Add(Row(rowIds.ID_NOTI_MSG_6, "The kittens are lonely without you.", "Les chatons s'ennuient sans toi."));
			rows.Add(Row(rowIds.ID_NOTI_MSG_7, "Pop back in for a few bubbles!", "Reviens éclater quelques bulles !"));
			rows.Add(Row(rowIds.ID_NOTI_MSG_8, "Your high score is in danger. Come defend it!", "Ton record est en danger. Viens le défendre !"));
			rows.Add(Row(rowIds.ID_NOTI_MSG_9, "We saved you a seat. Let's play!", "On t'a gardé une place. On joue ?"));
			rows.Add(Row(rowIds.ID_NOTI_MSG_10, "The bubbles are piling up. Come help!", "Les bulles s'accumulent. Viens nous aider !"));
			// The {0} stays literal until the text goes through string.Format with an argument.
			rows.Add(Row(rowIds.ID_SHARE_TEXT_1, "I'm hooked on {0}! Come pop bubbles with me.", "Je suis accro à {0} ! Viens éclater des bulles avec moi."));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_2, "Just beat a tough level in {0}!", "Je viens de finir un niveau difficile dans {0} !"));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_3, "{0} is my new favorite bubble game!", "{0} est mon nouveau jeu de bulles préféré !"));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_4, "Can you beat my score in {0}?", "Peux-tu battre mon score dans {0} ?"));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_5, "Cats and bubbles: {0} has it all!", "Des chats et des bulles : {0} a tout pour plaire !"));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_6, "Taking a cozy bubble break with {0}.", "Petite pause bulles avec {0}."));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_7, "Aim, match, pop! Play {0} with me!", "Vise, associe, éclate ! Joue à {0} avec moi !"));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_8, "I can't stop playing {0}!", "Je n'arrive pas à lâcher {0} !"));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_9, "New high score in {0}! Your turn.", "Nouveau record dans {0} ! À toi de jouer."));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_10, "Join me in {0} and help the cats!", "Rejoins-moi dans {0} et aide les chats !"));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_11, "{0}: the cutest bubble shooter around.", "{0} : le jeu de bulles le plus mignon."));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_12, "Looking for a fun little game? Try {0}!", "Envie d'un petit jeu sympa ? Essaie {0} !"));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_13, "Three of a color and pop! I love {0}.", "Trois de la même couleur et pop ! J'adore {0}."));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_14, "My daily dose of bubbles: {0}.", "Ma dose quotidienne de bulles : {0}."));
			rows.Add(Row(rowIds.ID_SHARE_TEXT_15, "Come play {0} and see how far you get!", "Viens jouer à {0} et vois jusqu'où tu iras !"));
			// The rate texts hold no format slot, so they can be shown as they are.
			rows.Add(Row(rowIds.ID_RATE_TEXT_1, "Enjoying the game? Please rate us!", "Le jeu te plaît ? Donne-nous une note !"));
			rows.Add(Row(rowIds.ID_RATE_TEXT_2, "Got a minute? Tell us what you think.", "Une minute ? Dis-nous ce que tu en penses."));
			rows.Add(Row(rowIds.ID_RATE_TEXT_3, "Your rating helps us make more levels!", "Ta note nous aide à créer plus de niveaux !"));
			rows.Add(Row(rowIds.ID_RATE_TEXT_4, "Love popping bubbles? Leave us five stars!", "Tu aimes éclater des bulles ? Laisse-nous cinq étoiles !"));
			rows.Add(Row(rowIds.ID_RATE_TEXT_5, "The cats would love a review from you.", "Les chats adoreraient avoir ton avis."));
			rows.Add(Row(rowIds.ID_RATE_TEXT_6, "Rate the game and make our day!", "Note le jeu et fais-nous plaisir !"));
			rows.Add(Row(rowIds.ID_RATE_TEXT_7, "Help other players find us: rate the game!", "Aide d'autres joueurs à nous trouver : note le jeu !"));
			rows.Add(Row(rowIds.ID_PLAY_FRIENDS, "Play with your friends!", "Joue avec tes amis !"));
			rows.Add(Row(rowIds.ID_INVITE_FRIENDS_TEXT_1, "Come pop bubbles with me!", "Viens éclater des bulles avec moi !"));
			rows.Add(Row(rowIds.ID_INVITE_FRIENDS_TEXT_2, "Join me and let's see who scores higher!", "Rejoins-moi et voyons qui fera le meilleur score !"));
			rows.Add(Row(rowIds.ID_INVITE_FRIENDS_TEXT_3, "This game is more fun with friends. Join me!", "Ce jeu est plus drôle entre amis. Rejoins-moi !"));
			rows.Add(Row(rowIds.ID_INVITE_FRIENDS_TEXT_4, "I need a bubble buddy. Are you in?", "Il me faut un partenaire de bulles. Tu viens ?"));
			rows.Add(Row(rowIds.ID_INVITE_FRIENDS_TEXT_5, "Try this cute bubble game with me!", "Essaie ce jeu de bulles tout mignon avec moi !"));
			rows.Add(Row(rowIds.ID_INVITE_FRIENDS_TEXT_6, "Think you can beat me? Come play!", "Tu crois pouvoir me battre ? Viens jouer !"));
			rows.Add(Row(rowIds.ID_INVITE_FRIENDS_TEXT_7, "Let's help the cats together!", "Aidons les chats ensemble !"));
			rows.Add(Row(rowIds.ID_BOO_TEXT, "Ha! I just beat your score!", "Ha ! Je viens de battre ton score !"));
			// Like ID_CHASING_LEVEL_TEXT two lines below, this text has a {0} level slot that its
			// plain partner lacks.
			rows.Add(Row(rowIds.ID_BOO_LEVEL_TEXT, "Ha! I beat your score in level {0}!", "Ha ! J'ai battu ton score au niveau {0} !"));
			rows.Add(Row(rowIds.ID_CHASING_TEXT, "Still behind me? Catch me if you can!", "Toujours derrière moi ? Rattrape-moi si tu peux !"));
			rows.Add(Row(rowIds.ID_CHASING_LEVEL_TEXT, "I'm ahead of you in level {0}. Catch me if you can!", "Je suis devant toi au niveau {0}. Rattrape-moi si tu peux !"));
			rows.Add(Row(rowIds.ID_UNLOCKED, "New game unlocked!", "Nouveau jeu débloqué !"));
			rows.Add(Row(rowIds.ID_NEWAPP_1, "Try our new game!", "Essaie notre nouveau jeu !"));
			rows.Add(Row(rowIds.ID_NEWAPP_2, "Check out our latest game!", "Découvre notre dernier jeu !"));
			rows.Add(Row(rowIds.ID_EXIT_DIALOG, "Quit game?", "Quitter le jeu ?"));
			rows.Add(Row(rowIds.ID_YES, "Yes", "Oui"));
			// Index 52 is the last row, so a rowIds member added after ID_LOVE needs its row added
			// after this one.
			rows.Add(Row(rowIds.ID_LOVE, "I love it!", "J'adore !"));
		}

		// A sheet row with EN and FR translated; the other language cells hold the English source text.
		private static LocalizationRow Row(rowIds in_RowID, string in_EN, string in_FR)
		{
			// The id cell is the member's name, for example "ID_YES", in the first column, which
			// holds "HEADER_CODE" in the header rows. The last two cells are empty, as in the
			// headers.
			return new LocalizationRow(in_RowID.ToString(), in_EN, in_FR, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, in_EN, "", "");
		}

		/// <summary>
		/// Looks up by position with no search: (int)rowIds.ID_YES is 51, so rows[51] is the Yes
		/// row.
		/// </summary>
		public LocalizationRow GetRow(rowIds in_RowID)
		{
			// A value outside 0 to 52, such as one cast from an unchecked int, makes the List
			// indexer throw ArgumentOutOfRangeException.
			return rows[(int)in_RowID];
		}
	}
}

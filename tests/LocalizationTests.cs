using System;
using System.Linq;
using Google2u;
using TMPro;
using UnityEngine;
using Welrinor;
using Xunit;
using rowIds = Google2u.Localization.rowIds;

public class LocalizationTests : HostTest
{
    static TextStrings StartGame()
    {
        return new GameObject("TextStrings").AddComponent<TextStrings>();
    }

    static string FirstStart(SystemLanguage language)
    {
        // Reset clears the stored code so the system language decides.
        Host.Reset();
        Application.systemLanguage = language;
        return StartGame().LanguageCode;
    }

    /// <summary>The sheet's texts of count rows from first on, in one language.</summary>
    static string[] Texts(string lang, rowIds first, int count)
    {
        // Row ids are consecutive from first.
        return Enumerable.Range((int)first, count).Select(i => Localization.Instance.GetRow((rowIds)i).GetStringData(lang)).ToArray();
    }

    static TextMeshProUGUI Label<T>(Action<T> setUp) where T : Component
    {
        // The label stays inactive until set up, so the component reads its fields when enabled.
        GameObject go = Inactive(typeof(T).Name);
        TextMeshProUGUI text = go.AddComponent<TextMeshProUGUI>();
        setUp(go.AddComponent<T>());
        go.SetActive(true);
        return text;
    }

    [Fact]
    public void TextStringsTakesSystemLanguageOnFirstStartThenTheStoredCode()
    {
        Application.systemLanguage = SystemLanguage.French;
        TextStrings strings = StartGame();
        Assert.Equal("FR", PlayerPrefs.GetString("LanguageCode"));
        Assert.Equal("Oui", TextStrings.Get(rowIds.ID_YES));

        UnityEngine.Object.Destroy(strings.gameObject);
        Host.Step(0.1f);
        Application.systemLanguage = SystemLanguage.German;
        strings = StartGame();
        // A stored code wins over a changed system language.
        Assert.Equal("FR", strings.LanguageCode);

        int fired = 0;
        Action count = () => fired++;
        TextStrings.LanguageChanged += count;
        // The handler is removed in finally so a failing Initialize leaves nothing on the static
        // event.
        try
        {
            strings.Initialize("EN");
        }
        finally
        {
            TextStrings.LanguageChanged -= count;
        }
        Assert.Equal(1, fired);
        Assert.Equal("Yes", TextStrings.Get("ID_YES"));
        // One argument fills the level. The four-argument form builds "3/<color=red>5</color>"
        // from value, total, separator and colour.
        Assert.Equal("Ha! I beat your score in level 7!", TextStrings.GetFmt(rowIds.ID_BOO_LEVEL_TEXT, 7));
        Assert.Equal("Ha! I beat your score in level 3/<color=red>5</color>!", TextStrings.GetFmt(rowIds.ID_BOO_LEVEL_TEXT, "3", "5", "/", "red"));

        // The DE column holds the English text, as the row dump at the end shows.
        Assert.Equal("DE", FirstStart(SystemLanguage.German));
        Assert.Equal("Yes", TextStrings.Get(rowIds.ID_YES));
    }

    [Fact]
    public void SystemLanguageMatchesByUnityNameWithChineseAndEnglishFallbacks()
    {
        // Traditional Chinese maps to ZH-TW and plain Chinese to ZH-CN, a unicode language.
        Assert.Equal("ZH-TW", FirstStart(SystemLanguage.ChineseTraditional));
        Assert.Equal("ZH-CN", FirstStart(SystemLanguage.Chinese));
        Assert.True(TextStrings.Instance.IsUnicode);
        Assert.Equal("简体中文", TextStrings.Instance.LanguageValue);
        // A language with no match falls back to EN, and EN is stored.
        Assert.Equal("EN", FirstStart(SystemLanguage.Polish));
        Assert.Equal("EN", PlayerPrefs.GetString("LanguageCode"));

        LocalizationRow unityCodes = Localization.Instance.GetRow(rowIds.HEADER_UNITY_CODE);
        // Even with a Unity name on it, the Localized column is never chosen. The finally block
        // restores it.
        unityCodes._Localized = "Polish";
        try
        {
            Assert.Equal("EN", FirstStart(SystemLanguage.Polish));
            Assert.Equal("EN", PlayerPrefs.GetString("LanguageCode"));
        }
        finally
        {
            unityCodes._Localized = "";
        }
    }

    [Fact]
    public void InitializeSetsUnicodeAndRtlReversesArgumentsAndIgnoresUnknownCodes()
    {
        TextStrings strings = StartGame();
        Resources.Add("Fonts/Arial", new Font());
        Resources.Add("Fonts/Tahoma", new Font());
        // JA is unicode but not RTL, and it loads the Tahoma font.
        strings.Initialize("JA");
        Assert.True(strings.IsUnicode);
        Assert.False(strings.IsRTL);
        Assert.Equal("Tahoma", strings.unicodeFont.name);

        LocalizationRow row = Localization.Instance.GetRow(rowIds.ID_BOO_LEVEL_TEXT);
        string arabic = row._AR;
        row._AR = "{0}";
        try
        {
            strings.Initialize("AR");
            Assert.True(strings.IsRTL);
            // RTL reverses argument text, so 123 becomes 321.
            Assert.Equal("321", TextStrings.GetFmt(rowIds.ID_BOO_LEVEL_TEXT, 123));
        }
        finally
        {
            row._AR = arabic;
        }

        int fired = 0;
        Action count = () => fired++;
        TextStrings.LanguageChanged += count;
        // A lowercase code and a non-language column are ignored. No event fires and AR stays
        // current and stored.
        strings.Initialize("fr");
        strings.Initialize("Localized");
        TextStrings.LanguageChanged -= count;
        Assert.Equal(0, fired);
        Assert.Equal("AR", strings.LanguageCode);
        Assert.Equal("AR", PlayerPrefs.GetString("LanguageCode"));
    }

    [Fact]
    public void LabelsFollowTheLanguage()
    {
        TextStrings strings = StartGame();
        TextMeshProUGUI row = Label<G2UText>(g => { g.rowId = "ID_YES"; g.prepend = "> "; g.append = "!"; });
        TextMeshProUGUI language = Label<CurrentLanguage>(c => { });
        GameObject englishOnly = new GameObject("englishOnly");
        englishOnly.AddComponent<EnglishOnly>();
        Host.Step(0.1f);
        Assert.Equal("> Yes!", row.text);
        Assert.Equal("English", language.text);
        Assert.True(englishOnly.activeSelf);

        // Labels update on Initialize without a frame step. EnglishOnly hides itself for any other
        // language.
        strings.Initialize("FR");
        Assert.Equal("> Oui!", row.text);
        Assert.Equal("Français", language.text);
        Assert.False(englishOnly.activeSelf);

        strings.Initialize("EN");
        Assert.True(englishOnly.activeSelf);
    }

    [Fact]
    public void CommunicatorTextsFollowTheLanguage()
    {
        TextStrings strings = StartGame();
        // Both sides are sorted, so only content is compared.
        Assert.Equal(Texts("EN", rowIds.ID_NOTI_MSG_1, 10).OrderBy(t => t), Communicator.GetMissYouNotificationText().OrderBy(t => t));
        Assert.Contains(Communicator.RateMeDialog(), Texts("EN", rowIds.ID_RATE_TEXT_1, 7));
        Assert.EndsWith(" - " + Communicator.WEBSITE_LINK, Communicator.GetBooMessage(7));
        Assert.Contains(Communicator.WEBSITE_LINK, Communicator.GetChasingMessage(7));

        strings.Initialize("FR");
        string[] shares = Texts("FR", rowIds.ID_SHARE_TEXT_1, 15).Select(t => string.Format(t, Communicator.GAME_NAME)).ToArray();
        Assert.Equal(Texts("FR", rowIds.ID_NOTI_MSG_1, 10).OrderBy(t => t), Communicator.GetMissYouNotificationText().OrderBy(t => t));
        Assert.Contains(Communicator.GetSharingTextWithoutLink(), shares);
        string linked = Communicator.GetSharingText();
        Assert.EndsWith(" " + Communicator.WEBSITE_LINK, linked);
        // The linked text is a share text, one space, then the link.
        Assert.Contains(linked.Substring(0, linked.Length - Communicator.WEBSITE_LINK.Length - 1), shares);
        Assert.Contains(Communicator.RateMeDialog(), Texts("FR", rowIds.ID_RATE_TEXT_1, 7));
        Assert.Contains(Communicator.FbInviteDialog(), Texts("FR", rowIds.ID_PLAY_FRIENDS, 8));
        Assert.Equal("Ha ! Je viens de battre ton score !", Communicator.GetBooMessage());
        Assert.Equal("Ha ! J'ai battu ton score au niveau 7 !", Communicator.GetBooMessage(7));
        Assert.Equal("Toujours derrière moi ? Rattrape-moi si tu peux !", Communicator.GetChasingMessage());
        Assert.Equal("Je suis devant toi au niveau 7. Rattrape-moi si tu peux !", Communicator.GetChasingMessage(7));
    }

    [Fact]
    public void CommunicatorCachesTextsUntilTheLanguageCodeChanges()
    {
        TextStrings strings = StartGame();
        string[] english = Communicator.GetMissYouNotificationText();
        // The same array comes back while the code is unchanged. Re-initializing to the same code
        // keeps the cache.
        Assert.Same(english, Communicator.GetMissYouNotificationText());

        strings.Initialize("FR");
        string[] french = Communicator.GetMissYouNotificationText();
        Assert.NotSame(english, french);
        Assert.Contains("Les chats t'attendent !", french);
        strings.Initialize("FR");
        Assert.Same(french, Communicator.GetMissYouNotificationText());
    }

    [Fact]
    public void CommunicatorNamesPackageGameIdAndPromoPicture()
    {
        try
        {
            // The package follows the static store setting, which the finally block puts back to
            // the default.
            Assert.Equal(Communicator.PACKAGE_NAME, Communicator.PACKAGE);
            WelrinorLibSetting.store = WelrinorLibSetting.Store.AmazonUnderground;
            Assert.Equal(Communicator.PACKAGE_NAME_UNDERGROUND, Communicator.PACKAGE);
        }
        finally
        {
            WelrinorLibSetting.store = WelrinorLibSetting.Store.Google;
        }
        Assert.Equal("SpaceCatsPop", Communicator.GetMogasGameIdFromFbGameId("<FB_APP_ID_SPACE_CATS_POP>"));
        // An unknown app id maps to an empty string.
        Assert.Equal(string.Empty, Communicator.GetMogasGameIdFromFbGameId("12345"));
        Assert.Matches("^https://s3.amazonaws.com/spacecatspop.example/ref/interstitials/[1-4].png$", Communicator.GetMyPromoPicPath());
    }

    [Fact]
    public void LocalizationRowReadsByIndexAndColumnName()
    {
        LocalizationRow row = Localization.Instance.GetRow(rowIds.ID_YES);
        Assert.Equal("Oui", row[1]);
        Assert.Equal("Yes", row.GetStringDataByIndex(0));
        Assert.Equal("Oui", row.GetStringData("FR"));
        Assert.Equal("ZH-TW", Localization.Instance.GetRow(rowIds.HEADER_CODE).GetStringData("ZH-TW"));
        Assert.Equal("Yes", row[2]);
        // Out-of-range indexes and unknown, lowercase or null column names all read as empty.
        Assert.Equal("", row[-1]);
        Assert.Equal("", row[row.Length]);
        Assert.Equal("", row.GetStringData("fr"));
        Assert.Equal("", row.GetStringData(null));
        // Columns print in sheet order, ending with Localized and Comments.
        Assert.StartsWith("{EN : Yes} {FR : Oui} {DE : Yes} ", row.ToString());
        Assert.EndsWith("{FI : Yes} {Localized : } {Comments : } ", row.ToString());
    }
}

/*
 * Holds one row of a localization table: a string per language column plus Localized and Comments
 * columns, each trimmed on construction. A row can be read by position through the indexer or
 * GetStringDataByIndex, by column name through GetStringData, or dumped as text by ToString.
 * Positions 0 to 23 follow the field order, and Length reports those 24 columns, so a caller can
 * loop i from 0 to Length - 1.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Google2u
{
	// CLASS: Localization
	[Serializable]
	public class
		LocalizationRow : IGoogle2uRow
	{
		// Constructor with data defined in
		public LocalizationRow(string __ID
			, string __EN
			, string __FR
			, string __DE
			, string __IT
			, string __ES
			, string __PT
			, string __RU
			, string __VI
			, string __IN
			, string __AR
			, string __TH
			, string __CS
			, string __ZH_TW
			, string __ZH_CN
			, string __KO
			, string __JA
			, string __TR
			, string __NL
			, string __DA
			, string __SV
			, string __NB
			, string __FI
			, string __Localized
			, string __Comments)
		{
			// Every argument must be non-null, since Trim is called on each one; surrounding
			// whitespace is removed, so " Jouer " is stored as "Jouer".
			_EN = __EN.Trim();
			_FR = __FR.Trim();
			_DE = __DE.Trim();
			_IT = __IT.Trim();
			_ES = __ES.Trim();
			_PT = __PT.Trim();
			_RU = __RU.Trim();
			_VI = __VI.Trim();
			_IN = __IN.Trim();
			_AR = __AR.Trim();
			_TH = __TH.Trim();
			_CS = __CS.Trim();
			_ZH_TW = __ZH_TW.Trim();
			_ZH_CN = __ZH_CN.Trim();
			_KO = __KO.Trim();
			_JA = __JA.Trim();
			_TR = __TR.Trim();
			_NL = __NL.Trim();
			_DA = __DA.Trim();
			_SV = __SV.Trim();
			_NB = __NB.Trim();
			_FI = __FI.Trim();
			_Localized = __Localized.Trim();
			_Comments = __Comments.Trim();
		}

		/// <summary>
		/// The fields are public, so callers can read them directly, and they are declared in the
		/// same order as the cases in the index switch.
		/// </summary>
		public String _EN;
		public String _FR;
		public String _DE;
		public String _IT;
		public String _ES;
		public String _PT;
		public String _RU;
		public String _VI;
		public String _IN;
		public String _AR;
		public String _TH;
		public String _CS;
		public String _ZH_TW;
		public String _ZH_CN;
		public String _KO;
		public String _JA;
		public String _TR;
		public String _NL;
		public String _DA;
		public String _SV;
		public String _NB;
		public String _FI;
		public String _Localized;
		public String _Comments;

	    // ID variable mapping
	    private static Dictionary<string, int> mv;

	    /// <summary>
	    /// Counts the readable columns, matching indices 0 to 23 in GetStringDataByIndex.
	    /// </summary>
	    public int Length
	    {
	      get { return 24; }
	    }

	    /// <summary>
	    /// Read-only indexer; row[1] returns _FR, the same as GetStringDataByIndex(1).
	    /// </summary>
	    public string this[int i]
	    {
	      get { return GetStringDataByIndex(i); }
	    }

	    // get column from index
	    public string GetStringDataByIndex(int index)
	    {
		      // Column to use for mapping
		      string strOut = string.Empty;
		       // Indices outside 0 to 23, negatives included, match no case and return an empty
		       // string rather than throwing. A field set to null would throw here, since ToString
		       // is called on it.
		       switch(index)
		      {
		       case 0: strOut = _EN.ToString(); break;
		       case 1: strOut = _FR.ToString(); break;
		       case 2: strOut = _DE.ToString(); break;
		       case 3: strOut = _IT.ToString(); break;
		       case 4: strOut = _ES.ToString(); break;
		       case 5: strOut = _PT.ToString(); break;
		       case 6: strOut = _RU.ToString(); break;
		       case 7: strOut = _VI.ToString(); break;
		       case 8: strOut = _IN.ToString(); break;
		       case 9: strOut = _AR.ToString(); break;
		       case 10: strOut = _TH.ToString(); break;
		       case 11: strOut = _CS.ToString(); break;
		       case 12: strOut = _ZH_TW.ToString(); break;
		       case 13: strOut = _ZH_CN.ToString(); break;
		       case 14: strOut = _KO.ToString(); break;
		       case 15: strOut = _JA.ToString(); break;
		       case 16: strOut = _TR.ToString(); break;
		       case 17: strOut = _NL.ToString(); break;
		       case 18: strOut = _DA.ToString(); break;
		       case 19: strOut = _SV.ToString(); break;
		       case 20: strOut = _NB.ToString(); break;
		       case 21: strOut = _FI.ToString(); break;
		       case 22: strOut = _Localized.ToString(); break;
		       case 23: strOut = _Comments.ToString(); break;
		      }
	       return strOut;
	    }

	    // get column from column name
	    public string GetStringData(string colID)
	    {
	       // Column to use for mapping
	       string strOut = string.Empty;
	       // Column names are matched exactly and case-sensitively, with a hyphen in ZH-TW and
	       // ZH-CN: "ZH-TW" matches, while "zh-tw" or "ZH_TW" return an empty string.
	       switch(colID)
	       {
	       case "EN": strOut = _EN.ToString(); break;
	       case "FR": strOut = _FR.ToString(); break;
	       case "DE": strOut = _DE.ToString(); break;
	       case "IT": strOut = _IT.ToString(); break;
	       case "ES": strOut = _ES.ToString(); break;
	       case "PT": strOut = _PT.ToString(); break;
	       case "RU": strOut = _RU.ToString(); break;
	       case "VI": strOut = _VI.ToString(); break;
	       case "IN": strOut = _IN.ToString(); break;
	       case "AR": strOut = _AR.ToString(); break;
	       case "TH": strOut = _TH.ToString(); break;
	       case "CS": strOut = _CS.ToString(); break;
	       case "ZH-TW": strOut = _ZH_TW.ToString(); break;
	       case "ZH-CN": strOut = _ZH_CN.ToString(); break;
	       case "KO": strOut = _KO.ToString(); break;
	       case "JA": strOut = _JA.ToString(); break;
	       case "TR": strOut = _TR.ToString(); break;
	       case "NL": strOut = _NL.ToString(); break;
	       case "DA": strOut = _DA.ToString(); break;
	       case "SV": strOut = _SV.ToString(); break;
	       case "NB": strOut = _NB.ToString(); break;
	       case "FI": strOut = _FI.ToString(); break;
	       case "Localized": strOut = _Localized.ToString(); break;
	       case "Comments": strOut = _Comments.ToString(); break;
	     }
	     return strOut;
	   }

	   public override string ToString()
	   {
		      // String output
		      string strOut = string.Empty;
		       // Builds one line of "{name : value} " pairs in column order, for example "{EN :
		       // Play} {FR : Jouer} ...", ending with a trailing space. Each += creates a new
		       // string per column.
		       strOut += "{EN : " + _EN.ToString() + "} ";
		       strOut += "{FR : " + _FR.ToString() + "} ";
		       strOut += "{DE : " + _DE.ToString() + "} ";
		       strOut += "{IT : " + _IT.ToString() + "} ";
		       strOut += "{ES : " + _ES.ToString() + "} ";
		       strOut += "{PT : " + _PT.ToString() + "} ";
		       strOut += "{RU : " + _RU.ToString() + "} ";
		       strOut += "{VI : " + _VI.ToString() + "} ";
		       strOut += "{IN : " + _IN.ToString() + "} ";
		       strOut += "{AR : " + _AR.ToString() + "} ";
		       strOut += "{TH : " + _TH.ToString() + "} ";
		       strOut += "{CS : " + _CS.ToString() + "} ";
		       strOut += "{ZH-TW : " + _ZH_TW.ToString() + "} ";
		       strOut += "{ZH-CN : " + _ZH_CN.ToString() + "} ";
		       strOut += "{KO : " + _KO.ToString() + "} ";
		       strOut += "{JA : " + _JA.ToString() + "} ";
		       strOut += "{TR : " + _TR.ToString() + "} ";
		       strOut += "{NL : " + _NL.ToString() + "} ";
		       strOut += "{DA : " + _DA.ToString() + "} ";
		       strOut += "{SV : " + _SV.ToString() + "} ";
		       strOut += "{NB : " + _NB.ToString() + "} ";
		       strOut += "{FI : " + _FI.ToString() + "} ";
		       strOut += "{Localized : " + _Localized.ToString() + "} ";
		       strOut += "{Comments : " + _Comments.ToString() + "} ";
		    return strOut;
		   }
	}
}

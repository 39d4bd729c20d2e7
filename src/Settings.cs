/*
 * Keeps a flat registry of program settings alongside a tree of categories linked by parent
 * tokens. Settings are registered through AddProgSetting, and the constructor starts each one at
 * its default value and splits its pipe-separated allowed values. Values are then read by name,
 * tested for pipe-separated option tokens, and round-tripped as Name=Value lines. Category
 * membership is resolved by walking parent tokens upward. OrgaCatList is created empty, and no
 * code here fills it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PRILARIX
{
  public class Settings
  {
    public List<ProgramSettings> ProgSetList;
    public List<ProgramSettingsCategory> ProgSetCatList;
    public Dictionary<string, string> OrgaCatList;

    public Settings()
    {
      ProgSetList = new List<ProgramSettings>();
      ProgSetCatList = new List<ProgramSettingsCategory>();
      OrgaCatList = new Dictionary<string, string>();
    }

    public void AddProgSetCat(string aCatToken, string aParentCatToken, string aCatName, string aIconName)
    {
      ProgramSettingsCategory Prog = new ProgramSettingsCategory(aCatToken, aParentCatToken, aCatName, aIconName);
      ProgSetCatList.Add(Prog);
    }

    public ProgramSettings AddProgSetting(string aName, string aDisplayName, string aDescription, string aHelpFile, string aCatToken, ProgramSettings.ProgSetType aType,
      bool aUserSpecific, string aOrgaCat, string aDefaultVal, string aAllowedVals, string aAllowedValTokens,
      decimal aMinValue, decimal aMaxValue, int aDecimals, string aRegEx)
    {
      ProgramSettings PS = new ProgramSettings(aName, aDisplayName, aDescription, aHelpFile, aCatToken, aType,
        aUserSpecific, aOrgaCat, aDefaultVal, aAllowedVals, aAllowedValTokens, aMinValue, aMaxValue, aDecimals, aRegEx);
      ProgSetList.Add(PS);
      return PS;
    }

    /// <summary>
    /// Names match case-insensitively. With ResetAll, each flag is cleared before the name check,
    /// so the list ends up as exactly the user-specific set; without it, flags are only ever added.
    /// A null list returns before any reset.
    /// </summary>
    public void SetProgSettingUserSpecific(string[] psNameList, Boolean ResetAll)
    {
      if (psNameList == null) return;
      for (int i = 0; i < ProgSetList.Count; i++)
      {
        if (ResetAll) ProgSetList[i].UserSpecific = false;
        for (int k = 0; k < psNameList.Length; k++)
          if (String.Compare(psNameList[k], ProgSetList[i].Name, true) == 0) ProgSetList[i].UserSpecific = true;
      }

    }

    /// <summary>
    /// Climbs from psCatToken through parent tokens until it equals fCatToken, reaches a null or
    /// empty parent, or hits an unknown token. With A as parent of B and B as parent of C,
    /// IsInCat("C","A") steps C to B to A and returns true. A category counts as inside itself.
    /// </summary>
    public Boolean IsInCat(String psCatToken, String fCatToken)
    {
      if (psCatToken == fCatToken) return true;
      else
      {
        while (psCatToken != fCatToken && !String.IsNullOrEmpty(psCatToken))
        {
          ProgramSettingsCategory psc = ProgSetCatList.Find(c => c.CatToken == psCatToken);
          if (psc != null) psCatToken = psc.ParentCatToken;
          else break;
        }
        return psCatToken == fCatToken;
      }
    }

    /// <summary>
    /// Passing true writes only user-specific settings and passing false writes only the rest, so
    /// the two calls split the list between them. Each setting becomes one Name=Value line.
    /// </summary>
    public String GetSerializedSettings(Boolean UserSpecificOnly)
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < ProgSetList.Count; i++)
        if (ProgSetList[i].UserSpecific == UserSpecificOnly)
          sb.AppendLine(ProgSetList[i].Name + "=" + ProgSetList[i].CurrentVal);
      return sb.ToString();
    }

    /// <summary>
    /// Each line is split at its first '=' only, so values may themselves contain '='. Names match
    /// case-sensitively here, unlike SetProgSettingUserSpecific. Lines without '=' and unknown
    /// names are skipped, and every setting sharing the name receives the value.
    /// </summary>
    public void SetSerializedSettings(String sSettings)
    {
      String[] AllAssignment = sSettings.Split(new String[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
      for (int i = 0; i < AllAssignment.Length; i++)
      {
        String[] Assignment = AllAssignment[i].Split(new Char[] { '=' }, 2);
        if (Assignment.Length == 2)
        {
          for (int k = 0; k < ProgSetList.Count; k++)
            if (ProgSetList[k].Name == Assignment[0])
              ProgSetList[k].CurrentVal = Assignment[1];
        }
      }
    }

    /// <summary>
    /// Returns the first match, or an empty string when no name matches, so a missing setting reads
    /// the same as an empty one.
    /// </summary>
    public String GetSetting(String psName)
    {
      for (int i = 0; i < ProgSetList.Count; i++)
        if (ProgSetList[i].Name == psName) return ProgSetList[i].CurrentVal;
      return "";
    }

    /// <summary>
    /// Empty pieces are dropped, so for a value of "a||b", the option "b" is found.
    /// </summary>
    public Boolean GetSettingsOption(String psName, String OptionToken)
    {
      for (int i = 0; i < ProgSetList.Count; i++)
        if (ProgSetList[i].Name == psName)
        {
          String[] SettingsVals = ProgSetList[i].CurrentVal.Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
          for (int k = 0; k < SettingsVals.Length; k++)
            if (SettingsVals[k] == OptionToken) return true;
        }
      return false;
    }

  }

  public class ProgramSettings
  {
    public enum ProgSetType
    {
      Text,
      Num,
      SingleSel,
      MultiSel,
      Dir,
      File,
      Color,
      eMail
    }

    public enum ProgSetSubType
    {
      Default,
      NumericUpDown,
      Radio,
      DropDown,
    }

    public String Name;
    public String DisplayName;
    public String Description;
    public String HelpFile;
    public String CatToken;
    public ProgSetType Type;
    public ProgSetSubType SubType;
    public bool UserSpecific;
    public String OrgaCat;
    public String CurrentVal;
    public String DefaultVal;
    public String[] AllowedValList;
    public String[] AllowedValTokenList;
    public decimal MinValue;
    public decimal MaxValue;
    public int Decimals;
    public String RegEx;
    public String Labeltext;


    public ProgramSettings(String aName, String aDisplayName, String aDescription, String aHelpFile, String aCatToken, ProgSetType aType,
      bool aUserSpecific, String aOrgaCat, String aDefaultVal, String aAllowedVals, String aAllowedValTokens,
      decimal aMinValue, decimal aMaxValue, int aDecimals, String aRegEx)
    {
      Name = aName;
      DisplayName = aDisplayName;
      Description = aDescription;
      HelpFile = aHelpFile;
      CatToken = aCatToken;
      Type = aType;
      UserSpecific = aUserSpecific;
      OrgaCat = aOrgaCat;
      CurrentVal = aDefaultVal;
      DefaultVal = aDefaultVal;
      // StringSplitOptions.None keeps empty entries so that positions in both arrays line up. An
      // empty string still yields one empty entry.
      AllowedValList = aAllowedVals.Split(new string[] { "|" }, StringSplitOptions.None);
      AllowedValTokenList = aAllowedValTokens.Split(new string[] { "|" }, StringSplitOptions.None);
      // When the counts differ, the tokens fall back to indices. For allowed values "Red|Green"
      // with tokens "r", the tokens become "0" and "1".
      if (AllowedValTokenList.Length != AllowedValList.Length)
      {
        AllowedValTokenList = new String[AllowedValList.Length];
        for (int i = 0; i < AllowedValTokenList.Length; i++) AllowedValTokenList[i] = i.ToString();
      }
      MinValue = aMinValue;
      MaxValue = aMaxValue;
      Decimals = aDecimals;
      RegEx = aRegEx;
      Labeltext = "";
    }
  }

  /// <summary>
  /// Parent links through ParentCatToken form the tree that IsInCat walks, and an empty parent
  /// token marks a root.
  /// </summary>
  public class ProgramSettingsCategory
  {
    public String CatToken;
    public String ParentCatToken;
    public String CatName;
    public String IconName;
    

    public ProgramSettingsCategory(String aCatToken, String aParentCatToken, string aCatName, String aIconName)
    {
      CatToken = aCatToken;
      ParentCatToken = aParentCatToken;
      CatName = aCatName;
      IconName = aIconName;
    }

  }
}

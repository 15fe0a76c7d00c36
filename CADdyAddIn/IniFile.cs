/*
 * Wraps the Windows profile-string functions to list section and key names of an INI file, read
 * one value and write one value. Each read passes a space-filled string as the buffer, lets the
 * API write null-separated text into it and splits on the null character.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
class IniFile
{
  [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
  private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, string lpReturnString, int nSize, string lpFilename);
  [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
  private static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFilename);

  public static List<string> GetCategories(string iniFile)
  {
    string result = new string(' ', 65536);
    // With a null section the API lists every section name, each null-terminated plus one extra
    // null: sections A and B give "A\0B\0\0" and then spaces, which split into A, B, an empty
    // piece and the space run, and RemoveRange drops those last two.
    GetPrivateProfileString(null, null, null, result, 65536, iniFile);
    List<string> list = new List<string>(result.Split('\0'));
    list.RemoveRange(list.Count - 2, 2);
    return list;
  }

  public static List<string> GetKeys(string iniFile, string category)
  {
    String result = new string(' ', 32768);
    // A null key lists the key names of one section, trimmed the same way as the sections.
    GetPrivateProfileString(category, null, null, result, 32768, iniFile);
    List<string> list = new List<string>(result.Split('\0'));
    list.RemoveRange(list.Count - 2, 2);
    return list;
  }

  public static string GetIniFileString(string iniFile, string category, string key, string defaultValue)
  {
    string result = new string(' ', 2048);
    GetPrivateProfileString(category, key, defaultValue, result, result.Length, iniFile);
    // Keeps the text before the first null; a missing key yields the default value.
    return result.Split('\0')[0];
  }

  public static void SetIniFileString(string iniFile, string category, string key, string value)
  {
    WritePrivateProfileString(category, key, value, iniFile);
  }
}

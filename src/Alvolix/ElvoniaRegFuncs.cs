/*
 * Reads, writes, deletes and checks values under HKEY_CURRENT_USER\Software\ELVONIA\ followed by
 * GlobalProcs.ElvoniaFlavorName, optionally one subkey deeper. Every read overload catches any
 * exception and returns the caller's default. DateTime overloads store the OLE Automation number
 * as an invariant-culture string, so values written here read back the same on machines with a
 * different decimal separator.
 */
using System;
using System.Windows.Forms;
using Alvolix.Utils;
using System.Globalization;
using Microsoft.Win32;

namespace Alvolix
{
  public static class ElvoniaRegFuncs
  {
    static public object ReadElvoniaTradApps(string item, object defVal)
    {
      try
      {
        return NgRegUtils.readRegValue(Registry.CurrentUser, "Software\\ELVONIA\\" + GlobalProcs.ElvoniaFlavorName, item, defVal);
      }
      catch
      {
        return defVal;
      }
    }

    static public DateTime ReadElvoniaTradApps(string item, DateTime defVal)
    {
      try
      {
        // The default goes into the same string form, so a missing value parses back to defVal
        // exactly; the whole part counts days and the fraction is the time of day, so .25 means
        // six hours.
        string orgVal = Convert.ToString(defVal.ToOADate(), CultureInfo.InvariantCulture);
        double dVal = Convert.ToDouble(ReadElvoniaTradApps(item, orgVal), CultureInfo.InvariantCulture);
        return DateTime.FromOADate(dVal);
      }
      catch
      {
        return defVal;
      }
    }

    /// <summary>
    /// Same as the two-argument read, but inside the key subkey under the flavor key.
    /// </summary>
    static public object ReadElvoniaTradApps(string key, string item, object defVal)
    {
      try
      {
        return NgRegUtils.readRegValue(Registry.CurrentUser,
          string.Format("Software\\ELVONIA\\{0}\\{1}",
            GlobalProcs.ElvoniaFlavorName, key), item, defVal);
      }
      catch
      {
        return defVal;
      }
    }

    static public DateTime ReadElvoniaTradApps(string key, string item, DateTime defVal)
    {
      try
      {
        string orgVal = Convert.ToString(defVal.ToOADate(), CultureInfo.InvariantCulture);
        double dVal = Convert.ToDouble(ReadElvoniaTradApps(key, item, orgVal), CultureInfo.InvariantCulture);
        return DateTime.FromOADate(dVal);
      }
      catch
      {
        return defVal;
      }
    }

    static public bool WriteElvoniaTradApps(string item, object value)
    {
      // Returns whatever writeRegValue reports; unlike the reads, no exception is caught here.
      return NgRegUtils.writeRegValue(Registry.CurrentUser,
        "Software\\ELVONIA\\" + GlobalProcs.ElvoniaFlavorName, item, value);
    }

    static public bool WriteElvoniaTradApps(string item, DateTime value)
    {
      // Same invariant OLE Automation string that the DateTime reads expect.
      string val = Convert.ToString(value.ToOADate(), CultureInfo.InvariantCulture);

      return WriteElvoniaTradApps(item, val);
    }

    static public bool WriteElvoniaTradApps(string key, string item, object value)
    {
      return NgRegUtils.writeRegValue(Registry.CurrentUser,
        string.Format("Software\\ELVONIA\\{0}\\{1}", GlobalProcs.ElvoniaFlavorName, key), item, value);
    }

    static public bool WriteElvoniaTradApps(string key, string item, DateTime value)
    {
      string val = Convert.ToString(value.ToOADate(), CultureInfo.InvariantCulture);

      return WriteElvoniaTradApps(key, item, val);
    }

    /// <summary>
    /// Delete and exists act only on the flavor key itself; there are no subkey forms.
    /// </summary>
    static public void DeleteElvoniaTradApps(string item)
    {
      NgRegUtils.deleteRegValue(Registry.CurrentUser, "Software\\ELVONIA\\" + GlobalProcs.ElvoniaFlavorName, item);
    }
    static public bool ExistsElvoniaTradApps(string item)
    {
      return NgRegUtils.existsRegValue(Registry.CurrentUser, "Software\\ELVONIA\\" + GlobalProcs.ElvoniaFlavorName, item);
    }
  }
}

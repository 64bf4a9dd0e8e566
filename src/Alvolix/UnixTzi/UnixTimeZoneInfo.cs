/*
 * Keeps a table of zone offsets loaded from the registry key tzi under the flavor key, one record
 * per TZI member named by its Description attribute or member name, plus a clock correction read
 * from the "timeerror" setting. Conversions reduce every overload to adding the difference between
 * two offsets. The "adjusted now" values add the correction to the system clock and, for a zone,
 * that zone's offset. When the tzi key is absent the table stays empty, and lookups fall back to a
 * zero offset and UTC.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Microsoft.Win32;

namespace Alvolix.UnixTzi
{
  public class UnixTimeZoneInfo
  {    
    /// <summary>
    /// Rounded to whole minutes, so a measured difference of 119.9999 minutes becomes 120.
    /// </summary>
    TimeSpan localBias = TimeSpan.FromSeconds(0);
    /// <summary>
    /// Added to every adjusted clock value; stays zero when the setting is empty or does not parse.
    /// </summary>
    public TimeSpan TimeError = TimeSpan.FromSeconds(0);

    TziList tzList = new TziList();
    private class TzRec
    {
      public TZI Tzi;
      public string Description;
      public TimeSpan Bias;  // offset common to both std & dst
      public TzRec(TZI tzi, string description, TimeSpan bias)
      {
        this.Tzi = tzi;
        this.Description = description;
        this.Bias = bias;
      }
    }
    private class TziList : List<TzRec>
    {
      /// <summary>
      /// An empty table gives zero; otherwise the constructor added one record per TZI member, so
      /// Find has a match.
      /// </summary>
      public TimeSpan GetBias(TZI tzi)
      {
        TimeSpan tz = TimeSpan.FromTicks(0);  // default for TZI.UTC

        if (this.Count <= 0) return tz;

        TzRec r = this.Find(delegate(TzRec rec) { return rec.Tzi.Equals(tzi); });
        return r.Bias;
      }
      /// <summary>
      /// Case-insensitive match on the description; unknown names get zero, the same as UTC.
      /// </summary>
      public TimeSpan GetBias(string tzName)
      {
        TimeSpan tz = TimeSpan.FromTicks(0);  // default for TZI.UTC
        TzRec r = this.Find(delegate(TzRec rec) { return rec.Description.Equals(tzName, StringComparison.InvariantCultureIgnoreCase); });
        if (r != null) tz = r.Bias;  // found!
        return tz;
      }
    }

    #region "Constructor"
    // Constructor
    public UnixTimeZoneInfo()
    {
      // Calculate the standard bias from the system time
      this.localBias = TimeSpan.FromMinutes(Math.Round(DateTime.Now.Subtract(DateTime.UtcNow).TotalMinutes, 0));

      // Read as text in TimeSpan format, e.g. "00:00:30" puts the adjusted clocks 30 seconds
      // ahead; a parse failure leaves zero.
      string err = (string)ElvoniaRegFuncs.ReadElvoniaTradApps("timeerror", "") ;
      if (err.Length > 0)
      {
        try { this.TimeError = TimeSpan.Parse(err); }
        catch { }
      }

      //Read Tzi List from registry
      RegistryKey tziKey =
        Registry.CurrentUser.OpenSubKey("software\\elvonia\\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName + "\\tzi");
      if (tziKey != null)
      {
        string desc;
        TimeSpan bias;
        // Every non-UTC member must have an integer minute value under its description name in the
        // key; UTC is given zero without reading.
        foreach (TZI tzi in Enum.GetValues(typeof(TZI)))
        {
          desc = getEnumDesc(tzi);
          bias = TimeSpan.FromTicks(0);  // default for TZI.UTC
          if (!tzi.Equals(TZI.UTC)) bias = TimeSpan.FromMinutes((int)tziKey.GetValue(desc));
          TzRec rec = new TzRec(tzi, desc, bias);
          this.tzList.Add(rec);
        }
        tziKey.Close();
      }
    }
    #endregion  // "Constructor"

    #region "Timezone Information"
    // Local standard bias in minutes, calculated from the system time.
    public TimeSpan LocalBias
    {
      get { return (this.localBias); }
    }
    #endregion "Timezone Information"

    #region "Timezone Conversions"
    // Translate a time value from one zone bias (offset to UTC) to another.
    public DateTime ConvertTime(DateTime time, TimeSpan bias1, TimeSpan bias2)
    {
      // Convert time
      return (time.Add(bias2 - bias1));
    }

    // Translate a time value from one time zone to another.
    public DateTime ConvertTime(DateTime time, TZI tz1, TimeSpan bias2)
    {
      // Compute bias from tz
      TimeSpan bias1 = this.tzList.GetBias(tz1);

      // Every overload ends in the bias form, which adds bias2 - bias1: 10:00 at +02:00 moved to
      // -05:00 gives 10:00 plus -7 hours = 03:00.
      return (ConvertTime(time, bias1, bias2));
    }
    public DateTime ConvertTime(DateTime time, TimeSpan bias1, TZI tz2)
    {
      // Compute bias from tz
      TimeSpan bias2 = this.tzList.GetBias(tz2);

      return ConvertTime(time, bias1, bias2);
    }
    public DateTime ConvertTime(DateTime time, TZI tz1, TZI tz2)
    {
      // Compute bias from tzs
      TimeSpan bias1 = this.tzList.GetBias(tz1);
      TimeSpan bias2 = this.tzList.GetBias(tz2);

      return ConvertTime(time, bias1, bias2);
    }
    public TimeSpan GetBias(TZI tzi)
    {
      return this.tzList.GetBias(tzi);
    }
    public TimeSpan GetBias(string tzName)
    {
      return this.tzList.GetBias(tzName);
    }

    public DateTime AdjustedLocalTimeNow
    {
      // Local clock shifted by TimeError only; the zone table is not used.
      get { return DateTime.Now.Add(this.TimeError); }
    }
    public DateTime AdjustedUtcTimeNow
    {
      get { return DateTime.UtcNow.Add(this.TimeError); }
    }
    /// <summary>
    /// UTC now plus TimeError plus the zone offset: 12:00 UTC with a 30-second correction and a
    /// +10:00 offset gives 22:00:30.
    /// </summary>
    public DateTime AdjustedExchangeTimeNow(TZI tzi)
    {
      return AdjustedUtcTimeNow.Add(this.GetBias(tzi));
    }

    public DateTime AdjustedSydneyTimeNow
    {
      get { return AdjustedExchangeTimeNow(TZI.AUD); }
    }
    public DateTime AdjustedNewYorkTimeNow
    {
      get { return AdjustedExchangeTimeNow(TZI.USA); }
    }
    public DateTime AdjustedSouthAfricaTimeNow
    {
      get { return AdjustedExchangeTimeNow(TZI.RSA); }
    }
    public TZI GetTZI(string description)
    {
      // Unknown descriptions, or an empty table, give TZI.UTC.
      TzRec rec = tzList.Find(delegate(TzRec r) { return r.Description.Equals(description, StringComparison.InvariantCultureIgnoreCase); });
      if (rec == null) return TZI.UTC;
      return rec.Tzi;
    }
    public string GetDesription(TZI tzi)
    {
      return tzList.Find(delegate(TzRec r) { return r.Tzi.Equals(tzi); }).Description;
    }
    #endregion "Timezone Conversions"

    /// <summary>
    /// Returns the first DescriptionAttribute text, or the member name when there is none; this
    /// string is both the registry value name and the key used by GetBias(string) and GetTZI.
    /// </summary>
    private string getEnumDesc(Enum e)
    {
      FieldInfo fi = e.GetType().GetField(e.ToString());

      DescriptionAttribute[] attributes =
        (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

      if ((attributes.Length > 0))
      {
        return attributes[0].Description;
      }
      else
        return e.ToString();
    }
  }
}

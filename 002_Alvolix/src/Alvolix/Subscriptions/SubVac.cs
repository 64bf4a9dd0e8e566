/*
 * Serializable shapes for subscription data: a subscription holds packages, each with a licence
 * count, start and expiry dates, a trial flag and a list of databases, and that list adds lookup
 * by database name. SubVac only exposes one settable static string.
 */
using System;
using System.Collections.Generic;

namespace Alvolix.Subscriptions
{
  public static class SubVac
  {
    public static string FamilyVac = "FAMILY_VAC_PLACEHOLDER";
  }
  #region SubscriptionClass
  [Serializable]
  public class SubscriptionClass
  {
    public List<PackageClass> Packages = new List<PackageClass>();
  }
  #endregion
  #region PackageClass
  [Serializable]
  public class PackageClass
  {
    public int packageid;
    public string Name;
    public int Licences;
    public DateTime Expiry;
    public DateTime SubStart;
    public bool Trial;
    public DbListClass DBList;
  }
  #endregion
  #region DbClass
  [Serializable]
  public class DbClass
  {
    public string Name;
    public int ID;
    public int Order;

    public DbClass() { }
    public DbClass(string name, int id, int order)
    {
      Name = name; ID = id; Order = order;
    }
    
  }
  #endregion
  #region DbListClass
  [Serializable]
  public class DbListClass : List<DbClass>
  {
    public bool ContainsName(string name)
    {
      // True when Find yields a match; the == comparison is ordinal and case-sensitive, so
      // "Prices" does not match "prices".
      return(Find(delegate(DbClass dbc) { return dbc.Name == name; }) == null) ? false: true;
    }
    public DbClass GetDbInfo(string name)
    {
      // Returns the first entry with exactly that name, or null when there is none, because Find
      // gives default(DbClass).
      return Find(delegate(DbClass dbc) { return dbc.Name == name; });
    }
  }
  #endregion

}

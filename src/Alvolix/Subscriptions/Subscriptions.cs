using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Alvolix.Subscriptions
{
    /// <summary>
    /// A class for managing subscription information
    /// stored in the [systeminfo] table of the
    /// core_common.ngd database.
    /// </summary>
    [Serializable]
    public class SubscriptionClass
    { 
        /// <summary>
        /// The packages held in [systeminfo]. 
        /// Associated package information is held 
        /// in [PackageClass] objects.
        /// </summary>
        public List<PackageClass> Packages = new List<PackageClass>();
    }

    /// <summary>
    /// Holds one subscribed package's licence terms and the databases it releases; instances are
    /// serialized together with SubscriptionClass.
    /// </summary>
    [Serializable]
    public class PackageClass
    {
        public int packageid;
        public string Name;

        /// <summary>
        /// The number of licences for
        /// this package.
        /// </summary>
        public int Licences;

        /// <summary>
        /// The expiry date for the subscription
        /// to this package.
        /// </summary>
        public DateTime Expiry;

        /// <summary>
        /// The date of the start of the subscription
        /// to this package.
        /// </summary>
        public DateTime SubStart;

        /// <summary>
        /// Is this a trial package? True if so.
        /// </summary>
        public bool Trial;

        /// <summary>
        /// The list of ngdb databases that are
        /// released by this package.
        /// </summary>
        public DbListClass DBList;
    }

    [Serializable]
    public class DbClass
    {
        public string Name;
        public int ID;
        public int Order;

        public DbClass() { }

        public DbClass(string name, int id, int order)
        {
            Name = name;
            ID = id;
            Order = order;
        }
    }

    /// <summary>
    /// A list of DbClass entries looked up by Name with exact, case-sensitive comparison.
    /// </summary>
    [Serializable]
    public class DbListClass : List<DbClass>
    {
        public bool ContainsName(string name)
        {
            // Find returns the first match or null, so duplicate names resolve to the earliest
            // entry.
            DbClass dbc = Find(delegate(DbClass dbc2)
            {
                return dbc2.Name == name;
            });
            return (dbc != null);
        }

        /// <summary>
        /// Returns null when no entry has this name; callers must check before using the result.
        /// </summary>
        public DbClass GetDbInfo(string name)
        {
            return Find(delegate(DbClass dbc2)
            {
                return dbc2.Name == name;
            });
        }
    }

    /// <summary>
    /// Holds the single static FamilyVac string value.
    /// </summary>
    public static class SubVac
    {
        public static string FamilyVac = @"FAMILY_VAC_PLACEHOLDER";
    }
}

using System;
using System.Windows.Forms;
using System.Drawing;
using Distribution = Alvolix.Distribution;

namespace ELVONIA_Third_Party_Core
{
    public enum ELVONIAImageSize
    {
        Small = 16,
        Large = 32
    }
  
    public enum ThirdPartySources 
    { 
        AmiBroker = 1, 
        MetaStock = 2,
        CSVText   = 3,
        Excel     = 4
    }
    

    // the entire thirdparty bit is based upon WINDOWS ONLY 

    public static class ELVONIAThirdPartyControl
    {

        public delegate void CallbackToMainAssembly_UpdateGUIEvent();
        public static event CallbackToMainAssembly_UpdateGUIEvent DoCallbackToMainAssembly_UpdateGUI;

        public delegate void CallbackToMainAssembly_BackButtonEvent();
        public static event CallbackToMainAssembly_BackButtonEvent DoBackButton1;
        public static event CallbackToMainAssembly_BackButtonEvent DoBackButton2;
        public static event CallbackToMainAssembly_BackButtonEvent DoBackButton3;

        public static string GetThirdPartyDBList()
        {

            string returnedString = "";
            string databaseConnectorsList = "";

            // need to only list apps the user has installed !
            if (isAmibrokerInstalled())
            {

                // returnedString acts as a separator: empty before the first name and ", " after
                // it, giving for example "AmiBroker, X" if a second product were added.
                databaseConnectorsList = databaseConnectorsList + returnedString + "AmiBroker"; returnedString = ", ";

            }

            return databaseConnectorsList;

        }

        private static bool isAmibrokerInstalled()
        {

            // Status may be null or empty before any plugin search has run, which counts as not
            // installed.
            if (Distribution.AmiBrokerTools.Status != null && Distribution.AmiBrokerTools.Status.Count > 0)
            {

                foreach (Alvolix.PluginStatus oPlugin in Distribution.AmiBrokerTools.Status)
                {

                    if (oPlugin.Installed)
                    {

                        return true;

                    }

                }

            }

            return false;
        }

        /// <summary>
        /// db is not used; the AmiBroker date is returned for every value.
        /// </summary>
        public static DateTime GetThirdPartySyncDate(Distribution.ThirdPartyDB db)
        {
        
            DateTime lastSyncDate = DateTime.MinValue;

            try
            {

                // DateTime.MinValue means no sync recorded, either because the value is missing or
                // because the read threw.
                lastSyncDate = Alvolix.ElvoniaRegFuncs.ReadElvoniaTradApps("ThirdPartSync", "AmiBroker", DateTime.MinValue);

            }
            catch
            {

                lastSyncDate = DateTime.MinValue;

            }

            return lastSyncDate;

        }
       
        /// GENUINE COMMON CODE -------------------------------------------------------------------------

        public static bool IsThirdPartyAllowed()
        {

            return (true);

        }
        
        //// This function checks the database types currently avaliable for the user

        public static bool IsThirdPartyAvaliableByType(Int32 id)
        {

            // The cast does not check range, so any id outside ThirdPartySources falls through to
            // false.
            return IsThirdPartyAvaliableByType((ThirdPartySources)(id));

        }

        public static bool IsThirdPartyAvaliableByType(ThirdPartySources id)
        {

            switch (id)
            {

                // Only AmiBroker is available; the other sources have names but no support.
                case ThirdPartySources.AmiBroker : return true;

            }

            return false;

        }

        //// This function returns the name of the database based upon the type of database 

        public static string ThirdPartyNameByType(Int32 id)
        {

            return ThirdPartyNameByType((ThirdPartySources)(id)); 

        }

        public static string ThirdPartyNameByType(ThirdPartySources id)
        {

            switch (id)
            {

                case ThirdPartySources.AmiBroker    : return "AmiBroker";
                case ThirdPartySources.MetaStock    : return "MetaStock";
                case ThirdPartySources.CSVText      : return "CSVText";
                case ThirdPartySources.Excel        : return "Excel";

            }

            // An unknown id gives an empty string rather than an exception.
            return ("");
        }

        //// This function returns the icon of the database, size dependent upon the size definition

        public static Image ThirdPartyIconByType(Int32 id, ELVONIAImageSize size)
        {

            return ThirdPartyIconByType((ThirdPartySources)(id), size);

        }

        public static Image ThirdPartyIconByType(ThirdPartySources id, ELVONIAImageSize size)
        {

            switch (id)
            {

                case ThirdPartySources.AmiBroker:
                    if (size == ELVONIAImageSize.Large) { return (ElvoniaThirdPartyAmibroker.Properties.Resources.LargeIcon); }
                    // A size cast from an int other than 16 or 32 matches neither check and falls
                    // through to null.
                    if (size == ELVONIAImageSize.Small) { return (ElvoniaThirdPartyAmibroker.Properties.Resources.SmallIcon); }

                    break;


            }

            // Callers must handle null for every source except AmiBroker.
            return null;
        }

           
        //// This function linkd to third party programs and allows startup code to run as and when required to get the third party apps running on startup.  This is run at startup of the application.

        public static void RunThirdPartyProgramStartupCode() 
        {

            if (IsThirdPartyAllowed())
            {

                Distribution.AmiBrokerTools.UpdatePluginInstallations(Distribution.AmiBrokerTools.SearchType.Intermittant);
            
            }

        }


        //// this function runs intermittently to update the third party apps if the id is 1

        public static void RunThirdPartyProgramIntermittantCode(Int32 id)
        {

            if (IsThirdPartyAllowed())
            {

                switch (id)
                {

                    // 1 is ThirdPartySources.AmiBroker; any other id does nothing.
                    case 1:

                        Distribution.AmiBrokerTools.UpdatePluginInstallations(Distribution.AmiBrokerTools.SearchType.Intermittant);

                        break;

                }

            }

        }


        /// <summary>
        /// Holds only the most recently created form, and UpdateGUIThirdPartyAvaliableByType
        /// refreshes only that one.
        /// </summary>
        static ElvoniaThirdPartyAmibroker.UserForms.UserFormThirdPartyAmiBroker baseAmibrokerForm = null;

        public static UserControl ThirdPartFormByType(Int32 id)
        {

            return ThirdPartFormByType((ThirdPartySources)(id));

        }

        public static UserControl ThirdPartFormByType(ThirdPartySources id)
        {

            switch (id)
            {

                case ThirdPartySources.AmiBroker:

                    // Every call builds a new form and replaces the stored one; handlers stay
                    // attached to the older forms, so their buttons still raise DoBackButton1.
                    baseAmibrokerForm = new ElvoniaThirdPartyAmibroker.UserForms.UserFormThirdPartyAmiBroker();

                    // the return button on the form is passed back to the main assembly
                    ((Control)baseAmibrokerForm.btnSubToolsReturn).Click += new EventHandler(btnSubToolsReturn_1_Click);

                    // this is the callback for the form to communicate back to the main assembly
                    baseAmibrokerForm.DoCallbackToMainAssembly_UpdateGUI += new ElvoniaThirdPartyAmibroker.UserForms.UserFormThirdPartyAmiBroker.CallbackToMainAssembly_UpdateGUIEvent(uform_Amibroker_DoCallbackToMainAssembly_UpdateGUI);

                    //need to return the selected form 
                    return baseAmibrokerForm;

            }

            return null;

        }

        private static void btnSubToolsReturn_1_Click(object sender, EventArgs e)
        {

            // The null check avoids a NullReferenceException when the main assembly has not
            // subscribed.
            if (DoBackButton1 != null)
            {

                DoBackButton1();

            }

        }


        //// this function is used by the main program to communciate back to the third party program to update its GUI.

        public static void UpdateGUIThirdPartyAvaliableByType(Int32 id)
        {

                UpdateGUIThirdPartyAvaliableByType((ThirdPartySources)(id));
        
        }

        public static void UpdateGUIThirdPartyAvaliableByType(ThirdPartySources id)
        {

           // The form is refreshed only when AmiBroker is installed and a form has already been
           // created by ThirdPartFormByType.
           if ( id == ThirdPartySources.AmiBroker  && isAmibrokerInstalled() && baseAmibrokerForm != null)
           {

               baseAmibrokerForm.UpdateGUI();
          
           }

        }

        /// Handler sits in the - callback to the calling control from the third party control - so callback from third party control in here
        private static void uform_Amibroker_DoCallbackToMainAssembly_UpdateGUI()
        {
            
         // actual callback from the real program
            if (DoCallbackToMainAssembly_UpdateGUI != null)
            {
                
                // Relays the form's request to whichever handler the main assembly attached, if
                // there is one.
                DoCallbackToMainAssembly_UpdateGUI();

            }

            
        }


    }

}

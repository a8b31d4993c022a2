using System.Globalization;
using System.Windows.Input;

namespace Common
{
    /// <summary>
    /// Ids of reference rows that the screens name directly. The service starts with rows under these ids,
    /// so a lookup made with them finds its rows.
    /// </summary>
    public static class CommonHardCodeFunctions
    {
        #region Property types

        public static int GetOfficeTypePropertyTypeId() { return 50; }
        public static int GetHolidayPropertiesTypeId() { return 51; }
        public static int GetMenuTypePropertiesTypeId() { return 52; }
        public static int GetRaisedByPropertyTypeId() { return 53; }
        public static int GetAddressTypePropertyTypeId() { return 55; }

        #endregion

        #region Properties

        public static int GetOfficeTypeDFSOPropertyId() { return 102; }
        public static int GetAFSOOfficePropertyId() { return 103; }
        public static int GetPresentAddressTypeId() { return 110; }

        #endregion

        #region Business processes that are not screens of their own

        public static int GetParentBPId() { return 1001; }
        public static int GetMediumMasterCollectionBPId() { return 1002; }
        public static int GetOccupationTypeId() { return 1003; }
        public static int GetAgainstSurrenderBPId() { return 1004; }

        /// <summary>The business process of the master-collection screen itself.</summary>
        public static int GetMasterCollectionBPId() { return 1005; }

        #endregion

        #region Other reference rows

        public static int GetStateId() { return 1; }

        /// <summary>The designation whose employees can head an office.</summary>
        public static int GetDesignationId() { return 1; }

        /// <summary>Comma-separated ids of the scheme types of the targeted public distribution system.</summary>
        public static string GetTPDSSchemeType() { return "1,2"; }

        #endregion

        #region Calendar offsets from the server date

        public static int GetStartYear() { return -2; }
        public static int GetStartMonth() { return 0; }
        public static int GetEndYear() { return 1; }

        #endregion

        /// <summary>Switches keyboard input to Hindi ("HIN") or English (anything else).</summary>
        public static void changeLanguage(string strLanguage)
        {
            CultureInfo culture = new CultureInfo(strLanguage == "HIN" ? "hi-IN" : "en-US");
            if (InputLanguageManager.Current.AvailableInputLanguages != null)
            {
                foreach (object language in InputLanguageManager.Current.AvailableInputLanguages)
                {
                    if (Equals(language, culture))
                    {
                        InputLanguageManager.Current.CurrentInputLanguage = culture;
                    }
                }
            }
        }
    }
}

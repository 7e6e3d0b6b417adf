/*
 * Builds drop-down option lists from system codes. Each public list method passes its fixed master
 * ID and a prompt text to SystemCodeListDDL, which asks GetSystemCode for that master's rows
 * ordered by CODE_REF and turns each into an option with DESCRIPTION as text and CODE_REF as
 * value. A selected prompt option with value "0" is then put first. Every call opens its own
 * FSDEntities context, so the lists are read anew each time.
 */
using GASDatabase.Database;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace DalvaLio.Models
{
    /// <summary>Drop-down lists of system codes (SYSCODESD rows of one SYSCODESM master).</summary>
    public static class SystemCodeMethods
    {
        public const int Country = 1;
        public const int Nationality = 2;
        public const int Religion = 5;
        public const int InterviewType = 6;
        public const int MedicalTestStatus = 7;
        public const int AccommodationType = 8;

        public static List<SelectListItem> CountryListDDL() { return SystemCodeListDDL(Country, "Select Country"); }
        public static List<SelectListItem> NationalityListDDL() { return SystemCodeListDDL(Nationality, "Select Nationality"); }
        public static List<SelectListItem> ReliogionListDDL() { return SystemCodeListDDL(Religion, "Select Religion"); }
        public static List<SelectListItem> InterviewTypeListDDL() { return SystemCodeListDDL(InterviewType, "Select Interview Type"); }
        public static List<SelectListItem> MedicalTestStatusListDDL() { return SystemCodeListDDL(MedicalTestStatus, "Select Medical Status"); }
        public static List<SelectListItem> AccomdationTypeListDDL() { return SystemCodeListDDL(AccommodationType, "Select Accommodation Type"); }

        private static List<SelectListItem> SystemCodeListDDL(int codemId, string placeholder)
        {
            List<SelectListItem> DDL = SystemCommonMethod.GetSystemCode(codemId)
                .Select(s => new SelectListItem { Text = s.DESCRIPTION, Value = s.CODE_REF.ToString() }).ToList();
            // The prompt goes in after the query, so it stays first however the codes sort; a
            // master with no matching rows still yields this one item.
            DDL.Insert(0, new SelectListItem { Selected = true, Text = placeholder, Value = "0" });
            return DDL;
        }
    }

    public static class SystemCommonMethod
    {
        /// <summary>The effective detail codes of one system-code master.</summary>
        public static List<SystemCodeViewModel> GetSystemCode(int codemId)
        {
            // ToList runs inside the using block, so the query completes before the context is
            // disposed.
            using (FSDEntities db = new FSDEntities())
            {
                // A row whose EFFECTIVE is null fails the == true test and is left out, just as
                // false is.
                return db.SYSCODESDs.Where(s => s.CODEM_ID == codemId && s.EFFECTIVE == true)
                    .OrderBy(s => s.CODE_REF)
                    .Select(s => new SystemCodeViewModel { CODEM_ID = s.CODEM_ID, CODE_REF = s.CODE_REF, DESCRIPTION = s.DESCRIPTION, EFFECTIVE = s.EFFECTIVE })
                    .ToList();
            }
        }
    }
}

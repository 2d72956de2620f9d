/*
 * Carries the search and sort criteria that list and report queries read. The nullable members let
 * a caller leave a criterion unset. Log.GetList, for example, passes DateFrom and DateTo to its
 * date query and the whole filter to the sort clause builder.
 */
using System;

namespace ValdaLor.Code
{
    /// <summary>
    /// شرط‌های جستجو و مرتب‌سازی لیست‌ها و گزارش‌ها
    /// </summary>
    public class SearchFilter
    {
        public int? PersonID { get; set; }
        public int? PersonGroupID { get; set; }
        public int? BankID { get; set; }
        public int? ClassID { get; set; }
        public int? CoachID { get; set; }
        public int? CostTypeID { get; set; }
        public int? FormingID { get; set; }
        public int? IncomeTypeID { get; set; }
        public int? MemberID { get; set; }
        public int? ServiceTypeID { get; set; }
        public int? SportID { get; set; }
        /// <summary>
        /// Together these two give the range for the date query; each may be null.
        /// </summary>
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public bool? Status { get; set; }
        /// <summary>
        /// Sort1 and Sort2 name columns, and SortAsc1 and SortAsc2 give their directions, so the
        /// two pairs describe two sort levels.
        /// </summary>
        public string Sort1 { get; set; }
        public string Sort2 { get; set; }
        public bool SortAsc1 { get; set; }
        public bool SortAsc2 { get; set; }
        public string Type { get; set; }
        public string GroupName { get; set; }
        public string PersonType { get; set; }
        public string DateString { get; set; }
        public int DebtorCreditorState { get; set; }
    }
}

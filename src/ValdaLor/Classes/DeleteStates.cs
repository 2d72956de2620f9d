/*
 * Result types for checks on whether a record can be deleted. DeleteStates is a plain yes/no,
 * where OK, Yes and Success are all zero and No is one. Each flags enum has a zero OK member, and
 * every other member is its own bit, so a check can OR several blocking reasons into one value.
 */
using System;

namespace ValdaLor.Classes
{
    /// <summary>
    /// نتیجه بررسی امکان حذف
    /// </summary>
    public enum DeleteStates { OK = 0, Yes = 0, Success = 0, No = 1 }

    /// <summary>
    /// Flags lets one value carry several reasons at once; for example, a person with both payments
    /// and receipts gives RelatedPay | RelatedReceive = 2 | 4 = 6.
    /// </summary>
    [Flags]
    public enum PersonDeleteState
    {
        /// <summary>
        /// OK, CanBeDeleted and None all equal zero, so any of them tests as "no blocking reason".
        /// </summary>
        OK = 0, CanBeDeleted = 0, None = 0,
        SelfPerson = 1 << 0, RelatedPay = 1 << 1, RelatedReceive = 1 << 2, RelatedService = 1 << 3, RelatedWorkHourOutLog = 1 << 4,
        RelatedPersonClass = 1 << 5, RelatedCoachPersonClass = 1 << 6, RelatedCoachClass = 1 << 7, RelatedReminder = 1 << 8,
        RelatedQueue = 1 << 9, RelatedHomes = 1 << 10, RelatedCharges = 1 << 11, RelatedFactor = 1 << 12, RelatedSections = 1 << 13,
        RelatedSchedules = 1 << 14, NotFound = 1 << 15, Invoice = 1 << 16, PreInvoice = 1 << 17, Course = 1 << 18, CashDrawer = 1 << 19,
        ESale = 1 << 20, TblCheck = 1 << 21, NServices = 1 << 22, NReminder = 1 << 23, PersonComment = 1 << 24, Payment = 1 << 25,
        /// <summary>
        /// The values run from bit 0 to bit 27, one bit per reason, so the combined value still
        /// fits in a positive int.
        /// </summary>
        Attendance = 1 << 26, Document = 1 << 27
    }

    [Flags]
    public enum ReceiveDeleteState { OK = 0, HasService = 1, HasPersonClassDetail = 2, HasFactor = 4 }

    [Flags]
    public enum SportDeleteState { OK = 0, IsDefault = 1, HasClass = 2 }

    [Flags]
    public enum ServiceTypeDeleteState { OK = 0, Forbidden = 1, HasService = 2 }

    [Flags]
    public enum PersonGroupDeleteState { OK = 0, Default = 1, HavePerson = 2 }

    [Flags]
    public enum IncomeTypeDeleteState { OK = 0, BankAccount = 1, HasItem = 2 }

    [Flags]
    public enum CostTypeDeleteState { OK = 0, IsDefault = 1, HasCost = 2 }

    /// <summary>
    /// There is no member for value 1; the combined value is zero when nothing blocks the delete.
    /// </summary>
    [Flags]
    public enum BankDeleteState { OK = 0, HasPay = 2, HasReceive = 4, HasCost = 8, HasTransfer = 16, HasIncome = 32, HasFactor = 64 }

    [Flags]
    public enum UserDeleteState { OK = 0, IDError = 1 }
}

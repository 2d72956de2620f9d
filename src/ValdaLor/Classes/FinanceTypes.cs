namespace ValdaLor.Classes
{
    /// <summary>
    /// نوع عملیات مالی
    /// </summary>
    public enum FinanceTypes { Received, Pay, Fund, Harvest, Income, Cost, BuyCheck, SellCheck, Transfer, Wage, Dealing, ReceivedLoan, PayLoan }

    /// <summary>
    /// نوع سند
    /// </summary>
    public enum DocTypes { Received, Pay, Fund, Harvest, Income, Cost, BuyCheck, SellCheck, Transfer, Wage, Dealing, Creditor, Debtor, Enter, Exit, InBack, OutBack, BuyFactor, SellFactor, BackFactor, ReturnFactor, PreSellFactor }
}

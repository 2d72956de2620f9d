/*
 * Menu handlers each open one report window as a child of the main form, building a new form on
 * every click so repeated clicks open separate windows. Disposal also releases the component
 * container.
 */
using System;
using ValdaLor.Forms;
using ZalteZo.Report;

namespace ZalteZo;

public partial class MainForm : LocalForm
{
    private void ServiceReportClick(object sender, EventArgs e)
    {
        // MdiParent is set in the initializer before Show, so the window opens inside the main
        // form.
        var form = new ServiceReportForm { MdiParent = this };
        form.Show();
    }

    private void TransferReportClick(object sender, EventArgs e)
    {
        var form = new TransferReportForm { MdiParent = this };
        form.Show();
    }

    private void BriefReportClick(object sender, EventArgs e)
    {
        var form = new BriefReportForm { MdiParent = this };
        form.Show();
    }

    private void ProfitReportClick(object sender, EventArgs e)
    {
        var form = new ProfitReportForm { MdiParent = this };
        form.Show();
    }

    private void DebtorCreditorReportClick(object sender, EventArgs e)
    {
        var form = new DebtorCreditorReportForm { MdiParent = this };
        form.Show();
    }

    private void DebtorReportClick(object sender, EventArgs e)
    {
        var form = new DebtorReportForm { MdiParent = this };
        form.Show();
    }

    private void CreditorReportClick(object sender, EventArgs e)
    {
        var form = new CreditorReportForm { MdiParent = this };
        form.Show();
    }

    private void DaftarMoeenReportClick(object sender, EventArgs e)
    {
        // The value 0 is passed to this report's constructor as given.
        var form = new DaftarMoeenReportForm(0) { MdiParent = this };
        form.Show();
    }

    private void MoeenHesabReportClick(object sender, EventArgs e)
    {
        // Unlike the handler above, this report is built with -1.
        var form = new MoeenHesabReportForm(-1) { MdiParent = this };
        form.Show();
    }

    private void FinanceReportClick(object sender, EventArgs e)
    {
        var form = new FinanceReportForm { MdiParent = this };
        form.Show();
    }

    protected override void Dispose(bool disposing)
    {
        // Components are released only on an explicit dispose and only if the container exists.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        // The base call runs in both cases, after any components are released.
        base.Dispose(disposing);
    }
}

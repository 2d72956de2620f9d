/*
 * Builds a finance report from filter choices and shows it in webBrowser1, either as a chart or as
 * a table. FillFilters loads the lookup lists into fields, and CreateReport later reads those
 * lists by combo box SelectedIndex, so each combo's items must stay in the same order as its list.
 * CreateReport puts the active filters into a title, queries FinanceChart.GetList, and fills
 * DataExcel with rows made of the checked columns. When comboSum is at index 0 it renders a chart
 * through ReportBuilder; any other index renders a table through ReceiptLayout.
 * cboTypes_SelectedIndexChanged shows or hides the filter controls that suit the chosen report
 * type.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Branding;
using ValdaLor.Classes.Chart;
using static ValdaLor.Classes.Constants;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using ReportGeneration;
using Reporting;
using Tools;

#endregion

namespace ZalteZo.Charting
{
    public partial class FinanceChartForm : ReportForm
    {
        #region Form Event

        public FinanceChartForm()
        {
            InitializeComponent();
            btnCollapse.Visible = false;

            // Which extra report types are offered depends on LauncherSettings.SelectedSoftware,
            // and FillFilters reads comboTypes.Items.Count, so these additions also decide whether
            // income types get loaded.
            if (LauncherSettings.SelectedSoftware == Softwares.Charge || LauncherSettings.SelectedSoftware == Softwares.Apartment)
                comboTypes.Items.Add("درآمد و هزینه پشت به پشت");

            if (LauncherSettings.SelectedSoftware == Softwares.GameClub)
            {
                comboTypes.Items.Add("درآمد و هزینه پشت به پشت بازیکن");
                comboTypes.Items.Add("درآمد و هزینه پشت به پشت مربی");
            }

            // Each insert goes to index 0 and pushes earlier items right, so the final order is
            // the reverse of the calls: labelFindType, comboSum, labelTypeChart, cboTypeCharts,
            // labelSalesDataType, cboDataType.
            toolStrip3.Items.Insert(0, cboDataType);
            toolStrip3.Items.Insert(0, labelSalesDataType);
            toolStrip3.Items.Insert(0, cboTypeCharts);
            toolStrip3.Items.Insert(0, labelTypeChart);
            toolStrip3.Items.Insert(0, comboSum);
            toolStrip3.Items.Insert(0, labelFindType);

            // CreateReport copies rowValues[i] for each checked item i, so the checked list built
            // here lines up position by position with the row number, text and amount values.
            FillCheckedList(this.Text, FinanceChart.SortItems, 0, true, 1, true);

            Init(this);
        }

        void FinanceChartForm_Load(object sender, EventArgs e)
        {
            comboSum.SelectedIndex = 0;
            cboTypeCharts.SelectedIndex = 0;
            // The cboDataType index goes straight to FinanceChart.GetList, and BuildChartReport
            // receives it plus one.
            cboDataType.SelectedIndex = 1;
            comboTypes.SelectedIndex = 0;
        }

        #endregion

        #region Members

        /// <summary>
        /// Each list is stored so that its positions match the items of the combo it filled,
        /// because the report code reads it back by SelectedIndex.
        /// </summary>
        List<PersonGroup> personGroups;
        List<Person> persons;
        List<Bank> banks;
        List<CostType> costTypes;
        List<IncomeType> incomeTypes;
        #endregion

        #region Functions

        /// <summary>
        ///     پر کردن فیلتر ها
        /// </summary>
        protected override void FillFilters()
        {
            personGroups = PersonGroup.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(personGroups, ref comboCustomerGroup);
            // With a group selected, persons are limited to that group's ID; with none selected, a
            // null group ID is passed.
            persons = Person.GetList(comboCustomerGroup.SelectedIndex >= 0
                ? personGroups[comboCustomerGroup.SelectedIndex].ID
                : (int?)null, "", null);
            AppHelpers.FillPersonToolStripComboBox(ref ctlMultiColumnCustomer, persons);

            banks = Bank.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(banks, ref cboBankName);

            costTypes = CostType.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(costTypes, ref comboCostCatCode);

            // Income types are loaded only when comboTypes has more than three items; otherwise
            // incomeTypes stays null and comboIncomeCatCode is not filled.
            if (comboTypes.Items.Count > 3)
            {
                incomeTypes = IncomeType.GetList();
                AppHelpers.FillEntityCompletionToolStripComboBox(incomeTypes, ref comboIncomeCatCode);
            }
        }

        /// <summary>
        /// Reloads the person list each time the group text changes, so the person combo and the
        /// persons list keep following the selected group.
        /// </summary>
        void FinanceChartForm_comboCustomerGroupTextChanged(object sender, EventArgs e)
        {
            persons = Person.GetList(comboCustomerGroup.SelectedIndex >= 0
                ? personGroups[comboCustomerGroup.SelectedIndex].ID
                : (int?)null, "", null);
            AppHelpers.FillPersonToolStripComboBox(ref ctlMultiColumnCustomer, persons);
        }
        protected override void btnReport_Click(object sender, EventArgs e)
        {
            CreateReport();
        }

        void comboSum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chart style choice only matters in chart mode (index 0), so it is disabled for
            // the table output.
            if (comboSum.SelectedIndex == 0)
                cboTypeCharts.Enabled = labelTypeChart.Enabled = true;
            else
                cboTypeCharts.Enabled = labelTypeChart.Enabled = false;
        }

        void CreateReport()
        {
            // When BeginReport returns false, no title, query or output is produced.
            if (!BeginReport())
                return;

            // Each filter adds its own line to the title only when something is selected; the bank
            // filter is checked without regard to its Visible state, unlike the others.
            var customerGroupName = "";
            if (comboCustomerGroup.Visible && comboCustomerGroup.SelectedIndex > -1)
                customerGroupName = "\r\n" + "گروه مشتری: " +
                                    personGroups[comboCustomerGroup.SelectedIndex].Name;

            var strCustomerName = "";
            if (ctlMultiColumnCustomer.Visible && ctlMultiColumnCustomer.SelectedIndex > -1)
                strCustomerName = "\r\n" + "مشتری: " +
                                  persons[ctlMultiColumnCustomer.SelectedIndex].Name;

            var bankName = "";
            if (cboBankName.SelectedIndex > -1)
                bankName = bankName + "\r\n" + "نام بانک: " + banks[cboBankName.SelectedIndex].Name;


            var costCat = "";
            if (comboCostCatCode.Visible && comboCostCatCode.SelectedIndex > -1)
                costCat = "\r\n" + "سرفصل هزینه: " + costTypes[comboCostCatCode.SelectedIndex].Name;


            var incomeCat = "";
            if (comboIncomeCatCode.Visible && comboIncomeCatCode.SelectedIndex > -1)
                incomeCat = "\r\n" + "سرفصل درآمد: " + incomeTypes[comboIncomeCatCode.SelectedIndex].Name;


            string[] titlesChart =
            {
                "کل تراکنش های بانکی",
                "تراکنش های بانکی به تفکیک روز",
                "هزینه ها",
                "تجمیع دریافت و پرداخت های بانکی",
                "پرداخت های بانکی"
            };

            // titlesChart has five entries and is indexed by comboTypes.SelectedIndex, matching
            // the five cases handled in cboTypes_SelectedIndexChanged.
            var title = "نمودار " + titlesChart[comboTypes.SelectedIndex] + customerGroupName + strCustomerName +
                        bankName + costCat + incomeCat;

            if (faDateFrom.Value != null)
            {
                title += ("\r\n" + "از تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateFrom.Value.Value)));
            }
            if (faDateTo.Value != null)
            {
                title += ("\r\n" + "تا تاریخ: " + PersianDateHelper.ToDisplayNumber(PersianDateHelper.FormatDisplayDate(faDateTo.Value.Value)));
            }

            // The second subtitle is replaced by the formatted total further down, or the whole
            // array is set to null.
            string[] subtitles = { "مبلغ واریز", "مبلغ برداشت" };

            var sumPrice = 0.0;

            var personID = ctlMultiColumnCustomer.SelectedIndex >= 0
                ? persons[ctlMultiColumnCustomer.SelectedIndex].ID
                : (int?)null;
            var bankID = cboBankName.SelectedIndex >= 0
                ? banks[cboBankName.SelectedIndex].ID
                : (int?)null;
            var customerGroupID = comboCustomerGroup.SelectedIndex >= 0
                ? personGroups[comboCustomerGroup.SelectedIndex].ID
                : (int?)null;
            // A category ID is passed only for type 2 (from the cost combo) or type 3 (from the
            // income combo); every other type sends null.
            int? categoryID = null;
            if (comboTypes.SelectedIndex == 2 && comboCostCatCode.SelectedIndex >= 0)
                categoryID = costTypes[comboCostCatCode.SelectedIndex].ID;
            if (comboTypes.SelectedIndex == 3 && comboIncomeCatCode.SelectedIndex >= 0)
                categoryID = incomeTypes[comboIncomeCatCode.SelectedIndex].ID;

            var chartDatas = FinanceChart.GetList(faDateFrom.Value, faDateTo.Value,
                comboTypes.SelectedIndex, cboDataType.SelectedIndex,
                bankID, customerGroupID, personID, categoryID);

            // index gives each row a 1-based row number and, after the loop, holds the row count.
            var index = 0;
            foreach (var r in chartDatas)
            {
                index++;
                var rowValues = new[]
                {
                    index.ToString(),
                    r.text,
                    Utils.ToNumberString(r.amount, true)
                };

                var index2 = 0;
                // Checked columns are packed from the left; for example, with items 0 and 2
                // checked, row2 begins with the row number and then the amount.
                var row2 = new string[HeadersExcel.Count];
                for (var i = 0; i < chkListItems.Items.Count; i++)
                {
                    if (chkListItems.GetItemChecked(i))
                    {
                        row2[index2] = rowValues[i];
                        index2++;
                    }
                }
                DataExcel.Add(row2);
                sumPrice += r.amount;
            }


            // A total is shown only when the last checked-list item is checked, Count is above one
            // and there are at least two rows; otherwise subtitles becomes null and no total line
            // is drawn.
            if (chkListItems.GetItemChecked(chkListItems.Items.Count - 1) && Count > 1 && index > 1)
                subtitles[1] = Utils.ToNumberString(sumPrice, true);
            else
                subtitles = null;

            // The second Excel header is overwritten with the display name of the first sort item.
            HeadersExcel[1] = FinanceChart.SortItems[0].FaName;

            if (comboSum.SelectedIndex == 0)
            {
                // A chart needs at least three rows. With zero rows, a no-records message is
                // shown. With one or two rows, the message is picked by cboDataType index (four
                // entries, indexes 0 to 3). In every one of these cases the browser is then
                // cleared.
                if (chartDatas.Count < 3)
                {
                    if (chartDatas.Count == 0)
                        MessageBoxFa.Show("هیچ رکوردی در جستجو موجود نمی باشد", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    else
                    {
                        var messages = new[]
                        {
                            "برای مقایسه باید روز دیگر به دلخواه باشد", "برای مقایسه باید ماه دیگر به دلخواه باشد",
                            "برای مقایسه باید فصل دیگر به دلخواه باشد","برای مقایسه باید سال دیگر به دلخواه باشد"
                        };
                        MessageBoxFa.Show(messages[cboDataType.SelectedIndex], "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    }

                    webBrowser1.DocumentText = "";
                    webBrowser1.Refresh();

                    return;
                }

                webBrowser1.Refresh();
                // The title is stripped of the empty center-table marker before building the
                // chart, and the period index is passed as a 1-based value.
                webBrowser1.DocumentText = ReportBuilder.BuildChartReport(
                    title.Replace("<TABLE_CENTER></TABLE_CENTER>", ""), HeadersExcel,
                    chartDatas, A4, _getSelectedChartModel(), cboDataType.SelectedIndex + 1);
                return;
            }
            webBrowser1.Refresh();
            // Table mode renders the DataExcel rows collected above, together with the optional
            // total subtitle.
            webBrowser1.DocumentText =
                ReceiptLayout.BuildTableDocument(title, HeadersExcel, DataExcel, subtitles, A4);
        }

        /// <summary>
        /// The person filters stay visible for types 0, 1 and 4, the cost category shows only for
        /// type 2, and the income category shows only for type 3. Only case 4 changes the bank
        /// filter, hiding it; the other cases leave its visibility as it was.
        /// </summary>
        void cboTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboTypes.SelectedIndex)
            {
                case 0:
                    labelFindCustomer1.Visible = comboCustomerGroup.Visible
                        = labelFindCustomer.Visible = ctlMultiColumnCustomer.Visible = true;

                    labelFindCostCode.Visible= comboCostCatCode.Visible = false;
                    labelIncomeCustomer.Visible = comboIncomeCatCode.Visible = false;

                    break;

                case 1:
                    labelFindCustomer1.Visible = comboCustomerGroup.Visible
                        = labelFindCustomer.Visible = ctlMultiColumnCustomer.Visible = true;

                    labelFindCostCode.Visible = comboCostCatCode.Visible = false;
                    labelIncomeCustomer.Visible=comboIncomeCatCode.Visible = false;

                    break;

                case 2:
                    labelFindCustomer1.Visible = comboCustomerGroup.Visible
                        = labelFindCustomer.Visible = ctlMultiColumnCustomer.Visible = false;

                    labelFindCostCode.Visible = comboCostCatCode.Visible = true;
                    labelIncomeCustomer.Visible = comboIncomeCatCode.Visible = false;

                    break;

                case 3:
                    labelFindCustomer1.Visible = comboCustomerGroup.Visible
                        = labelFindCustomer.Visible = ctlMultiColumnCustomer.Visible = false;

                    labelFindCostCode.Visible = comboCostCatCode.Visible = false;
                    labelIncomeCustomer.Visible = comboIncomeCatCode.Visible = true;

                    break;

                case 4:
                    labelFindCustomer1.Visible = comboCustomerGroup.Visible
                        = labelFindCustomer.Visible = ctlMultiColumnCustomer.Visible = true;

                    labelFindCostCode.Visible = comboCostCatCode.Visible = false;
                    labelIncomeCustomer.Visible = comboIncomeCatCode.Visible = false;

                    labelBankName.Visible = cboBankName.Visible = false;

                    break;
            }
        }

        /// <summary>
        /// Maps the cboTypeCharts index onto seven chart models, so the combo's item order must
        /// follow this array; an index outside 0 to 6 throws.
        /// </summary>
        ValdaLor.Classes.Chart.ChartModel _getSelectedChartModel()
        {
            ChartModel[] models =
            {
                ChartModel.Column, ChartModel.Line, ChartModel.Bar, ChartModel.Area, ChartModel.Scatter,
                ChartModel.Pie, ChartModel.Pie3D
            };

            return models[cboTypeCharts.SelectedIndex];
        }
        #endregion
    }
}

/*
 * Shows the records of persons attending classes in a list view, filtered by class, member,
 * trainer and a date range. The status bar shows the row count and the total of their prices.
 * Constructor arguments can fix the class and member filters. FillFilters fills the three combo
 * boxes from classList, personList and trainerList. FillMethod maps each combo's SelectedIndex
 * back into the same list, so each combo must stay index-aligned with its list. Edit and delete
 * act on the first selected row and reload the list through FillMethod when they succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor;
using ValdaLor.Forms;
using ValdaLor.Controls;
using ValdaLor.Code;
using Branding;
using Tools;
using AccountingData;

namespace ZalteZo.PersonManage
{
    // راهنماي عضو رفته به کلاس ها
    public partial class PersonClassDetailListForm : ListForm
    {
        List<PersonClassDetail> list;
        List<Class> classList;
        List<Person> personList;
        List<Person> trainerList;
        /// <summary>
        /// A positive clas or member fixes that filter in FillFilters; zero or less leaves it open.
        /// </summary>
        int clas, member;

        // راهنماي عضو رفته به کلاس ها
        public PersonClassDetailListForm(int clas, int member)
        {
            InitializeComponent();
            if (LauncherSettings.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Academy)
            {
                lblPersonBuy.Text = Resources.Strings.PersonText;
                PersonColumn.Text = Resources.Strings.Person;
            }
            this.clas = clas;
            this.member = member;
#pragma warning disable 0612
            // Set up an ObjectListView
            TypedObjectListView<PersonClassDetail> typedlistView = new TypedObjectListView<PersonClassDetail>(listView1);
#pragma warning restore 0612
            typedlistView.GenerateAspectGetters();
            // Replaces the generated getter for the class-type column so it shows text from
            // Class.GetTypeText instead of the raw number; this must run after
            // GenerateAspectGetters or it would be overwritten.
            typedlistView.GetColumn(this.classTypeColumn.Index).AspectGetter =
                (pc) => (object)Class.GetTypeText(pc.ClassInfo.ClassType);
            lblDateFrom.Text = Resources.Strings.PaymentDateText;
            base.Init(this);
            if (ValdaLor.Code.Utils.DisplayData.ToolbarImageSize == 1)
                btnFitness.Size = new System.Drawing.Size(23, 23);
            // In Fitness mode the class-type and valid-dates columns are dropped from AllColumns;
            // RebuildColumns below applies this and any other column changes to the view.
            if (LauncherSettings.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Fitness)
            {
                listView1.AllColumns.Remove(classTypeColumn);
                listView1.AllColumns.Remove(validDatesColumn);
            }
            listView1.RebuildColumns();
        }

        protected override void FillFilters()
        {
            classList = Class.GetList();
            AppHelpers.FillEntityCompletionToolStripComboBox(classList, ref classToolStripComboBox);
            // A fixed class is selected and its combo locked, and both date pickers are set to
            // null.
            if (clas > 0)
            {
                classToolStripComboBox.SelectedIndex = AppHelpers.IndexOfEntityId(clas, classList.ToArray());
                classToolStripComboBox.Enabled = false;
                faDateFrom.Value = faDateTo.Value =
                                null;
            }
            personList = Person.GetList(Resources.Strings.TrainerText);
            AppHelpers.FillPersonToolStripComboBox(ref memberToolStripMultiColumnComboBox, personList);
            if (member > 0)
            {
                memberToolStripMultiColumnComboBox.SelectedIndex = AppHelpers.IndexOfEntityId(member, personList.ToArray());
                memberToolStripMultiColumnComboBox.Enabled = false;
                faDateFrom.Value = faDateTo.Value =
                                null;
            }
            // Index 0 of trainerList is a placeholder with ID -1, so picking "All" sends trainer
            // -1 to GetList rather than null.
            trainerList = new List<Person>() { new Person(-1, Resources.Strings.All) };
            trainerList.AddRange(Person.GetList(Resources.Strings.TrainerWoman));
            AppHelpers.FillPersonToolStripComboBox(ref trainerToolStripMultiColumnComboBox, trainerList);
        }

        protected override void FillMethod()
        {
            // A SelectedIndex of -1 gives a null filter; otherwise the index reads the ID from the
            // matching list, e.g. index 2 sends classList[2].ID.
            int? clas = classToolStripComboBox.SelectedIndex >= 0?(int?)classList[classToolStripComboBox.SelectedIndex].ID:null;
            int? member = memberToolStripMultiColumnComboBox.SelectedIndex >= 0?(int?)personList[memberToolStripMultiColumnComboBox.SelectedIndex].ID:null;
            int? trainer = trainerToolStripMultiColumnComboBox.SelectedIndex >= 0?(int?)trainerList[trainerToolStripMultiColumnComboBox.SelectedIndex].ID:null;
            list = PersonClassDetail.GetList(faDateFrom.Value, faDateTo.Value,clas, member,trainer);
            listView1.SetObjects(list);
            statusCount.Text = ValdaLor.Code.Utils.ToNumberString(list.Count, false);
            // Totals Price over the loaded rows; an empty list gives 0.
            double sum = list.Sum(x => x.Price);
            statusSum.Text = unchecked(Resources.Strings.Sum + ValdaLor.Code.Utils.ToNumberString(sum, true) +' ' +CurrencyLabel.Currency);
            listView1.DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            btnEdit.Enabled = btnDelete.Enabled = en;
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Uses only the first selected row; with no selection the indexer throws.
            int id = (listView1.SelectedObjects[0] as PersonClassDetail).ID;
            // On OK the list is reloaded so edits show at once.
            PersonClassDetailAddForm form = new PersonClassDetailAddForm(id, 0,0);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                FillMethod();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            PersonClassDetail obj = (PersonClassDetail)listView1.SelectedObjects[0];
            // Any state other than Success ends the delete silently.
            DeleteStates deleteState = PersonClassDetail.CanDelete(obj.ID);
            if (deleteState != DeleteStates.Success)
                return;
            int count = PersonClassDetail.GetRegisterCount(obj.PersonClassID);
            // If this is the only registration under its PersonClassID and the class type is 3,
            // the user is asked to delete the whole class through Class.DeleteCascade; otherwise
            // only this detail is deleted.
            if (count == 1 && obj.ClassInfo.ClassType == 3)
            {
                if (unchecked(MessageBoxFa.Show(Resources.Messages.PrivateClassDeleteAlong,
                        Resources.Messages.DeleteMessageTitle, MessageBoxFaButtons.YesNoCancel, MessageBoxFaIcon.Question)) == ValdaLor.Controls.MBFDialogResult.Yes)
                {
                    // Called before each delete in both branches; only a Yes answer reaches it,
                    // and No or Cancel change nothing.
                    DataAccess.BuildBackupPath(DataAccess.BackupKind.BeforeDelete);
                    Class.DeleteCascade(obj.ClassInfo.ID);
                    FillMethod();
                }
            }
            else if (unchecked(MessageBoxFa.Show(Resources.Messages.PersonClassDetailDelete, Resources.Messages.DeleteMessageTitle,
                        MessageBoxFaButtons.YesNoCancel, MessageBoxFaIcon.Question)) == ValdaLor.Controls.MBFDialogResult.Yes)
            {
                DataAccess.BuildBackupPath(DataAccess.BackupKind.BeforeDelete);
                PersonClassDetail.Delete(obj.ID, false);
                FillMethod();
            }
        }

        private void PersonClassDetailListForm_KeyDown(object sender, KeyEventArgs e)
        {
            CheckKeyDown(e);
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedObjects.Count > 0)
            {
                int person = ((PersonClassDetail)listView1.SelectedObjects[0]).PersonInfo.ID;
                // Builds the person's photo path as executable directory\LinkText\<person ID>.jpg,
                // e.g. person 42 gives ...\42.jpg, and sets it as btnFitness's background.
                string p = LauncherSettings.ExecutableDirectory + "\\" + LauncherSettings.LinkText + "\\" + person.ToString() + ".jpg";

                AppHelpers.SetBackgroundImage(btnFitness, p
                        , Resources.Messages.NotCalculatedYet);
            }
            else
                AppHelpers.SetBackgroundImage(btnFitness, ""
                        , Resources.Messages.NotCalculatedYet);
        }
    }
}

/*
 * List screen for users, built on ListForm. FillMethod reloads every user into the object list
 * view, shows the count and clears the selection. Each toolbar action opens UserAddForm or calls a
 * User operation, then reloads when the dialog or helper reports a change. The constructor sets up
 * the column getters before Init(this) runs. ControlsEnable switches the Edit, Delete, Copy and
 * Default buttons together; all four start disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;
using Tools;

namespace ZalteZo.Setting
{
    /// <summary>
    /// لیست کاربران: افزودن، ویرایش، کپی، حذف (کاربر 1، مدیر سیستم، حذف نمی شود) و کاربر پیش فرض
    /// </summary>
    public class UserListForm : ListForm
    {
        /// <summary>
        /// Replaced with a fresh list on every FillMethod call.
        /// </summary>
        private List<User> users;

        public UserListForm()
        {
            InitializeComponent();
            var tlist = new TypedObjectListView<User>(listView1);
            tlist.GenerateAspectGetters();
            // Shows true only when Default equals 1; for example, both 0 and 2 read as false.
            tlist.GetColumn(colDefault.Index).AspectGetter = u => u.Default == 1;
            Init(this);
        }

        protected override void FillMethod()
        {
            users = User.GetList();
            listView1.SetObjects(users);
            // The count is turned into a string and passed to PersianDateHelper's separated
            // display format.
            statusCount.Text = PersianDateHelper.ToDisplayNumberSeparated(users.Count.ToString());
            // Leaves no row selected after the objects are replaced.
            DeselectAll();
        }

        protected override void ControlsEnable(bool en)
        {
            btnEdit.Enabled = btnDelete.Enabled = btnCopy.Enabled = btnDefault.Enabled = en;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            if (new UserAddForm(0).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // The handler does nothing while the button is disabled, even when it is called
            // directly; only the first selected user is edited.
            if (!btnEdit.Enabled) return;
            if (new UserAddForm(((User)listView1.SelectedObjects[0]).ID).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (!btnCopy.Enabled) return;
            // Passing the whole User opens the dialog prefilled with id 0, so saving it inserts a
            // new user.
            if (new UserAddForm((User)listView1.SelectedObjects[0]).ShowDialog() == DialogResult.OK)
                FillMethod();
        }

        private string CheckDelete(int id)
        {
            // An empty string marks the user as deletable; any CanDelete result other than OK
            // yields the message instead.
            return User.CanDelete(id) == UserDeleteState.OK ? "" : "کاربر مدیر سیستم قابل حذف نیست.";
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (!btnDelete.Enabled) return;
            // The helper receives the selected items, the per-id check and the delete action; the
            // list reloads only when the helper returns true.
            if (AppHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, CheckDelete, id => User.Delete(id)))
                FillMethod();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (!btnDefault.Enabled) return;
            // The list is reloaded so that the Default column reflects the new setting.
            User.SetDefault(((User)listView1.SelectedObjects[0]).ID);
            FillMethod();
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAdd, btnEdit, btnDelete, btnCopy, btnDefault;
        private OLVColumn colName, colFirstName, colLastName, colDefault;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons start disabled unless enabled is passed; only Add passes true.
        /// </summary>
        private static ToolStripButton NewButton(string text, EventHandler click, bool enabled = false)
        {
            var b = new ToolStripButton(text) { Enabled = enabled, Padding = new Padding(4) };
            b.Click += click;
            return b;
        }

        private void InitializeComponent()
        {
            components = new Container();
            btnAdd = NewButton("جدید", btnAdd_Click, true);
            btnEdit = NewButton("ویرایش", btnEdit_Click);
            btnDelete = NewButton("حذف", btnDelete_Click);
            btnCopy = NewButton("کپی", btnCopy_Click);
            btnDefault = NewButton("پیش فرض", btnDefault_Click);
            toolStrip1 = new ToolStrip { Font = new Font("Tahoma", 9F), GripStyle = ToolStripGripStyle.Hidden, Name = "toolStrip1" };
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, btnEdit, btnDelete, btnCopy, new ToolStripSeparator(), btnDefault });
            panel1.Controls.Add(toolStrip1);
            colName = new OLVColumn { AspectName = "UserName", Text = "نام کاربری", Width = 140 };
            colFirstName = new OLVColumn { AspectName = "FirstName", Text = "نام", Width = 140 };
            colLastName = new OLVColumn { AspectName = "LastName", Text = "نام خانوادگی", Width = 160 };
            colDefault = new OLVColumn { Text = "پیش فرض", Width = 60 };
            OLVColumn[] columns = { colName, colFirstName, colLastName, colDefault };
            listView1.AllColumns.AddRange(columns);
            listView1.Columns.AddRange(columns);
            ActivateEnable = true;
            ClientSize = new Size(600, 380);
            Name = "PgUserPass";
            Text = "کاربران";
            KeyDown += (s, e) => CheckKeyDown(e);
        }
        #endregion
    }
}

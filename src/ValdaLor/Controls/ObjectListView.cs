/*
 * Shows model objects in a details ListView. Each OLVColumn turns a row object into a cell value,
 * through a getter delegate or a dotted member path, and formats it as text. SetObjects copies the
 * objects and BuildItems makes one item per object, keeping the object in the item's Tag so
 * SelectedObjects returns the models. RebuildColumns copies AllColumns into the visible columns
 * and then rebuilds the items. The typed wrappers attach getters that cast each row to T.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Formatting;
using ValdaLor.Code;

namespace ValdaLor.Controls
{
    public delegate object AspectGetterDelegate(object rowObject);

    /// <summary>
    /// ستون لیست: مقدار از ویژگی AspectName شیء یا از AspectGetter
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }

        public object GetValue(object rowObject)
        {
            if (AspectGetter != null)
                return AspectGetter(rowObject);
            if (string.IsNullOrEmpty(AspectName))
                return null;
            object value = rowObject;
            foreach (string name in AspectName.Split('.'))  // مسیر نقطه‌دار مانند ClassInfo.Name
            {
                // Each segment is looked up first as a public property, then as a field. A null
                // along the path, or a name that matches neither, makes the result null, so a row
                // whose ClassInfo is null yields null for ClassInfo.Name.
                PropertyInfo property = value == null ? null : value.GetType().GetProperty(name);
                FieldInfo field = value == null || property != null ? null : value.GetType().GetField(name);
                value = property != null ? property.GetValue(value, null) : field?.GetValue(value);
            }
            return value;
        }

        /// <summary>
        /// متن خانه: تاریخ شمسی، عدد با ارقام نمایشی
        /// </summary>
        public string GetText(object rowObject)
        {
            object value = GetValue(rowObject);
            if (value == null)
                return "";
            // The type checks are exact: an int or decimal value is not a double, so it falls
            // through to ToDisplayNumber on its ToString text.
            if (value is DateTime)
                return PersianDateHelper.FormatDisplayDate((DateTime)value);
            if (value is double)
                return Utils.ToNumberString((double)value, true);
            if (value is bool)
                return (bool)value ? "✓" : "";
            return PersianDateHelper.ToDisplayNumber(value.ToString());
        }
    }

    public class FormatRowEventArgs : EventArgs
    {
        public object Model { get; set; }
        public ListViewItem Item { get; set; }
        public int RowIndex { get; set; }
    }

    /// <summary>
    /// لیستی که فهرستی از اشیاء را با ستون‌های OLVColumn نشان می‌دهد
    /// </summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        /// <summary>
        /// This is a private copy of the rows, so changes to the caller's collection show only
        /// after SetObjects is called again.
        /// </summary>
        private IList objects = new ArrayList();

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public Color AlternateRowBackColor { get; set; } = Color.Empty;
        public Color DisabledRowBackColor { get; set; } = Color.LightGray;
        public bool HeaderUsesThemes { get; set; }

        public event EventHandler<FormatRowEventArgs> FormatRow;

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
        }

        public IList SelectedObjects
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (ListViewItem item in SelectedItems)
                    list.Add(item.Tag);
                return list;
            }
        }

        public void SetObjects(IEnumerable collection)
        {
            objects = new ArrayList();
            foreach (object o in collection)
                objects.Add(o);
            BuildItems();
        }

        public void DeselectAll()
        {
            SelectedItems.Clear();
        }

        /// <summary>
        /// ستون‌های نمایان (همه ستون‌ها) را دوباره می‌سازد
        /// </summary>
        public void RebuildColumns()
        {
            BeginUpdate();
            // Columns are replaced wholesale from AllColumns. Items are then rebuilt, since each
            // item's subitem count follows the column count.
            Columns.Clear();
            foreach (OLVColumn column in AllColumns)
                Columns.Add(column);
            EndUpdate();
            BuildItems();
        }

        private void BuildItems()
        {
            BeginUpdate();
            Items.Clear();
            for (int i = 0; i < objects.Count; i++)
            {
                object model = objects[i];
                ListViewItem item = new ListViewItem { Tag = model };
                for (int c = 0; c < Columns.Count; c++)
                {
                    // A column that is not an OLVColumn gets an empty cell. The first column's
                    // text goes into the item itself and the rest into subitems.
                    OLVColumn column = Columns[c] as OLVColumn;
                    string text = column == null ? "" : column.GetText(model);
                    if (c == 0)
                        item.Text = text;
                    else
                        item.SubItems.Add(text);
                }
                // Odd indexes get the alternate colour, so the second, fourth and later
                // even-numbered rows are shaded; Color.Empty turns shading off.
                if (AlternateRowBackColor != Color.Empty && i % 2 == 1)
                    item.BackColor = AlternateRowBackColor;
                // FormatRow fires after the default colouring, so handlers can override it, and
                // before the item is added to the list.
                FormatRow?.Invoke(this, new FormatRowEventArgs { Model = model, Item = item, RowIndex = i });
                Items.Add(item);
            }
            EndUpdate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public delegate object TypedAspectGetterDelegate<T>(T rowObject);

    /// <summary>
    /// ستون لیست برای اشیاء از نوع T
    /// </summary>
    public class TypedColumn<T>
    {
        private readonly OLVColumn column;

        public TypedColumn(OLVColumn column)
        {
            this.column = column;
        }

        public TypedAspectGetterDelegate<T> AspectGetter
        {
            // Wraps the typed getter in an untyped one that casts each row to T; null clears the
            // column's getter.
            set { column.AspectGetter = value == null ? (AspectGetterDelegate)null : x => value((T)x); }
        }
    }

    /// <summary>
    /// دسترسی نوع‌دار به ستون‌های یک ObjectListView
    /// </summary>
    public class TypedObjectListView<T>
    {
        private readonly ObjectListView listView;

        public TypedObjectListView(ObjectListView listView)
        {
            this.listView = listView;
        }

        /// <summary>
        /// برای هر ستون با AspectName ویژگی همنام T خوانده می‌شود
        /// </summary>
        public void GenerateAspectGetters()
        {
            // Only columns whose AspectName is a property name of T and that have no getter yet
            // receive one. A dotted path matches no property, so those columns keep walking the
            // path.
            foreach (OLVColumn column in listView.AllColumns)
            {
                PropertyInfo property = string.IsNullOrEmpty(column.AspectName) ? null : typeof(T).GetProperty(column.AspectName);
                if (property != null && column.AspectGetter == null)
                    column.AspectGetter = x => property.GetValue(x, null);
            }
        }

        public TypedColumn<T> GetColumn(int index)
        {
            // Indexes the visible Columns rather than AllColumns and casts to OLVColumn, so
            // RebuildColumns must have run and the column at that index must be an OLVColumn.
            return new TypedColumn<T>((OLVColumn)listView.Columns[index]);
        }
    }
}

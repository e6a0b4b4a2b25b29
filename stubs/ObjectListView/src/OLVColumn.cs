// Stand-in for BrightIdeasSoftware.OLVColumn of the third-party ObjectListView library (not served
// by any registry): a column that reads its cell value from the row object.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);
    public delegate string AspectToStringConverterDelegate(object value);
    public delegate object GroupKeyGetterDelegate(object rowObject);
    public delegate string GroupKeyToTitleConverterDelegate(object groupKey);

    public class OLVColumn : ColumnHeader
    {
        public OLVColumn()
        {
            IsEditable = true;
            IsVisible = true;
            MinimumWidth = -1;
            MaximumWidth = -1;
        }

        /// <summary>Property path read from the row object, e.g. "Option.Name".</summary>
        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        /// <summary>Composite format applied to the value, e.g. "{0:0.##}".</summary>
        public string AspectToStringFormat { get; set; }
        public AspectToStringConverterDelegate AspectToStringConverter { get; set; }
        public GroupKeyGetterDelegate GroupKeyGetter { get; set; }
        public GroupKeyToTitleConverterDelegate GroupKeyToTitleConverter { get; set; }
        /// <summary>The column takes the width the other columns leave free.</summary>
        public bool FillsFreeSpace { get; set; }
        public bool IsEditable { get; set; }
        /// <summary>Takes effect at the list's next RebuildColumns.</summary>
        public bool IsVisible { get; set; }
        /// <summary>With the list's UseHyperlinks, the cell is drawn as a link and raises HyperlinkClicked.</summary>
        public bool Hyperlink { get; set; }
        public int MinimumWidth { get; set; }
        public int MaximumWidth { get; set; }
        public HorizontalAlignment HeaderTextAlign { get; set; }

        public object GetValue(object rowObject)
        {
            if (AspectGetter != null)
                return AspectGetter(rowObject);
            if (string.IsNullOrEmpty(AspectName))
                return null;

            object value = rowObject;
            foreach (string part in AspectName.Split('.'))
            {
                if (value == null)
                    return null;
                // Each dotted part is read only as a public instance property or field, and a part
                // naming neither gives null; the library's aspect names may also name a
                // parameterless method.
                value = GetMember(value.GetType(), part, out Type type)?.GetValue(value);
            }
            return value;
        }

        public string GetStringValue(object rowObject)
        {
            object value = GetValue(rowObject);
            if (AspectToStringConverter != null)
                return AspectToStringConverter(value);
            if (value == null)
                return string.Empty;
            return string.IsNullOrEmpty(AspectToStringFormat) ? value.ToString() : string.Format(AspectToStringFormat, value);
        }

        /// <summary>Writes an edited value back through AspectName, converted to the member's type.</summary>
        public void PutValue(object rowObject, object value)
        {
            if (string.IsNullOrEmpty(AspectName) || rowObject == null)
                return;

            string[] parts = AspectName.Split('.');
            object target = rowObject;
            for (int i = 0; i < parts.Length - 1 && target != null; i++)
                target = GetMember(target.GetType(), parts[i], out Type type)?.GetValue(target);
            if (target == null)
                return;

            Type memberType;
            MemberAccessor member = GetMember(target.GetType(), parts[parts.Length - 1], out memberType);
            if (member == null)
                return;

            if (value != null && !memberType.IsInstanceOfType(value))
            {
                Type t = Nullable.GetUnderlyingType(memberType) ?? memberType;
                value = t.IsEnum ? Enum.Parse(t, value.ToString()) : Convert.ChangeType(value, t);
            }
            member.SetValue(target, value);
        }

        private sealed class MemberAccessor
        {
            public PropertyInfo Property;
            public FieldInfo Field;
            public object GetValue(object o) { return Property != null ? Property.GetValue(o, null) : Field.GetValue(o); }
            public void SetValue(object o, object v) { if (Property != null) Property.SetValue(o, v, null); else Field.SetValue(o, v); }
        }

        private static MemberAccessor GetMember(Type type, string name, out Type memberType)
        {
            PropertyInfo p = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            FieldInfo f = (p == null) ? type.GetField(name, BindingFlags.Public | BindingFlags.Instance) : null;
            memberType = (p != null) ? p.PropertyType : (f != null ? f.FieldType : null);
            return memberType == null ? null : new MemberAccessor { Property = p, Field = f };
        }
    }
}

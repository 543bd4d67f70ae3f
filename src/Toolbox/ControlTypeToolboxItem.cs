using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.FormDesigner.Host;

namespace Velneto.RISr2.DataWindow.FormDesigner.Toolbox
{
    /// <summary>
    /// A toolbox item for a kind of data control: creates the control of that kind set up as it
    /// is used (a multi-line text box, a date-only date control ...).
    /// </summary>
    [Serializable]
    public class ControlTypeToolboxItem : ToolboxItem
    {
        private ControlType mType;

        /// <summary>The item for that kind of control.</summary>
        public ControlTypeToolboxItem(ControlType controlType) : base(HostControl.GetTypeFromEnum(controlType))
        {
            mType = controlType;
            DisplayName = controlType.ToString();
        }

        private ControlTypeToolboxItem(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>The kind of control.</summary>
        public ControlType ControlType
        {
            get { return mType; }
        }

        /// <summary>Creates the control and sets it up for its kind.</summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            IComponent[] lrgComponents = base.CreateComponentsCore(host);
            Control loControl = lrgComponents.Length > 0 ? lrgComponents[0] as Control : null;
            if (loControl == null)
                return lrgComponents;
            switch (mType)
            {
                case ControlType.Date:
                    SetExtended(loControl, "DateFormat", "{DATE}");
                    break;
                case ControlType.DateTime:
                    SetExtended(loControl, "DateFormat", "{DATE} {TIME}");
                    break;
                case ControlType.Time:
                    SetExtended(loControl, "DateFormat", "{TIME}");
                    break;
                case ControlType.MultiLineTextBox:
                    ((TextBox)loControl).Multiline = true;
                    loControl.Height *= 2;
                    break;
                case ControlType.ComboBox:
                    ((ComboBox)loControl).DropDownStyle = ComboBoxStyle.DropDownList;
                    break;
                case ControlType.DataMappedLabel:
                    loControl.Text = "{0}";
                    break;
            }
            loControl.Font = StyleManager.DefaultFont;
            return lrgComponents;
        }

        private static void SetExtended(Control control, string name, object value)
        {
            PropertyDescriptor loProperty = TypeDescriptor.GetProperties(control)[name];
            if (loProperty != null)
                loProperty.SetValue(control, value);
        }

        /// <summary>Reads the item with its kind.</summary>
        protected override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            base.Deserialize(info, context);
            mType = (ControlType)info.GetValue("ControlType", typeof(ControlType));
        }

        /// <summary>Writes the item with its kind.</summary>
        protected override void Serialize(SerializationInfo info, StreamingContext context)
        {
            base.Serialize(info, context);
            info.AddValue("ControlType", mType);
        }
    }
}

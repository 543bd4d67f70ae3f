using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host
{
    /// <summary>
    /// Designer of the date controls. Mono's control designer shows the component's name as the
    /// control's text, which a date control parses with its format; for that moment the control
    /// gets a format made of the name itself, then its own format back.
    /// </summary>
    public class DateControlDesigner : ControlDesigner
    {
        /// <summary>Starts designing the date control.</summary>
        public override void Initialize(IComponent component)
        {
            DateTimePicker loPicker = (DateTimePicker)component;
            DateTimePickerFormat loFormat = loPicker.Format;
            string lstrCustomFormat = loPicker.CustomFormat;
            bool lblnShowUpDown = loPicker.ShowUpDown;
            if (component.Site != null)
            {
                loPicker.Format = DateTimePickerFormat.Custom;
                loPicker.CustomFormat = "'" + component.Site.Name.Replace("'", "") + "'";
            }
            base.Initialize(component);
            loPicker.CustomFormat = lstrCustomFormat;
            loPicker.Format = loFormat;
            loPicker.ShowUpDown = lblnShowUpDown;
        }
    }
}

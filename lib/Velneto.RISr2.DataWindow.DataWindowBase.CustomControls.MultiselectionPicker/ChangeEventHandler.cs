using System;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker
{
    /// <summary>
    /// Handles a change of the checked entries of a <see cref="MultiSelectDropDown"/>.
    /// </summary>
    public delegate void ChangeEventHandler(object sender, EventArgs e);
}

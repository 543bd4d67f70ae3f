using System.Windows.Forms;

namespace NavigationBarAwareControl
{
    /// <summary>
    /// Lets a navigation bar switch a control's icon size and turn the click handling on its label
    /// off and on.
    /// </summary>
    interface INavBarAwareControl
    {
        /// <summary>
        /// Set the contro's icon to small
        /// </summary>
        void SetSmall();

        /// <summary>
        /// Set the contro's icon to large
        /// </summary>
        void SetLarge();
        /// <summary>
        /// Disables the rtn click events on the lable
        /// </summary>
        void DisableClickEvents();

        /// <summary>
        /// Enables the click events for mouse up and mouse down on the label
        /// </summary>
        void EnableClickEvents();
    }
}

/*
 * Holds one permission entry, a string item paired with a flag for whether it is authorized, both
 * set by the constructor and changeable afterwards through public properties.
 */
using System.Windows.Forms;
using System.Web;
using System.Web.Security;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Permissions
{
    class LicensedPermissionItems
    {
        #region members

        private string mItem;
        private bool mAuthorized;

        #endregion
        #region properties
        public string Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public bool Authorized
        {
            get { return mAuthorized; }
            set { mAuthorized = value; }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Assigns both values through the property setters; neither argument is checked, so a null
        /// item is stored as given.
        /// </summary>
        public LicensedPermissionItems(string aItem, bool aAuthorized)
        {
            this.Item = aItem;
            this.Authorized = aAuthorized;
        }
        #endregion
    }
}

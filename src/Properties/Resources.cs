/*
 * Gives the screens an image for every name they ask for, each through a static property that
 * calls one shared factory. Every read gets a new transparent 16 by 16 bitmap, so these properties
 * hold no state and can be read in any order.
 */
using System.Drawing;

namespace Velneto.RISr2.DataWindow.FormDesigner.Properties
{
    /// <summary>
    /// The program's images. The image files are not part of the sources, so each one is a blank
    /// placeholder of the size the screens use.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Builds a new bitmap on every call, so no two callers share an instance. Disposing or
        /// drawing on one image leaves every other image untouched, and two reads of the same
        /// property are never the same object by reference. The image is 32-bit ARGB with every
        /// pixel fully transparent, so drawing it leaves the background visible.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Every property here gives a 16 by 16 image whatever its name suggests, so a control that
        /// sizes a button or list entry from the image always sees 16 by 16. Each read allocates a
        /// new GDI+ bitmap that only the caller's Dispose or the finalizer frees, so reading a
        /// property on every paint or inside a loop creates one bitmap per read.
        /// </summary>
        internal static Bitmap Block16x16 { get { return Blank(); } }
        internal static Bitmap CollapseAllBlue { get { return Blank(); } }
        internal static Bitmap Delete { get { return Blank(); } }
        internal static Bitmap EditDocument { get { return Blank(); } }
        internal static Bitmap ExpandAllBlue { get { return Blank(); } }
        internal static Bitmap Expansion_Indicator_Collapsed { get { return Blank(); } }
        internal static Bitmap Expansion_Indicator_Expanded { get { return Blank(); } }
        internal static Bitmap Folder { get { return Blank(); } }
        internal static Bitmap GreenCheck { get { return Blank(); } }
        internal static Bitmap GroupIconNotDefined { get { return Blank(); } }
        internal static Bitmap ModalityEdit { get { return Blank(); } }
        /// <summary>
        /// Two properties with different names still give equal but separate images, so code cannot
        /// tell images apart by their pixels.
        /// </summary>
        internal static Bitmap ModalityToStudy { get { return Blank(); } }
        internal static Bitmap OrgChart { get { return Blank(); } }
        internal static Bitmap PublicQueue { get { return Blank(); } }
        internal static Bitmap Queue16x16 { get { return Blank(); } }
        internal static Bitmap RP1 { get { return Blank(); } }
        internal static Bitmap RPMap { get { return Blank(); } }
        internal static Bitmap Recycle { get { return Blank(); } }
        internal static Bitmap Refresh { get { return Blank(); } }
        internal static Bitmap Rerun16x16 { get { return Blank(); } }
        internal static Bitmap ResourceToStudy { get { return Blank(); } }
        internal static Bitmap Revert { get { return Blank(); } }
        internal static Bitmap SPSEdit { get { return Blank(); } }
        internal static Bitmap SPSEdit1 { get { return Blank(); } }
        internal static Bitmap ShortCutManager16 { get { return Blank(); } }
        internal static Bitmap Stop16x16 { get { return Blank(); } }
        internal static Bitmap StopQueue16x16 { get { return Blank(); } }
        internal static Bitmap Study { get { return Blank(); } }
        internal static Bitmap Table { get { return Blank(); } }
        internal static Bitmap TableSelectColumn { get { return Blank(); } }
        internal static Bitmap UI_WebUserControl { get { return Blank(); } }
        internal static Bitmap arrow_switch { get { return Blank(); } }
        internal static Bitmap building__pencil { get { return Blank(); } }
        internal static Bitmap configuration_warning { get { return Blank(); } }
        internal static Bitmap dbs { get { return Blank(); } }
        internal static Bitmap delete_16x16 { get { return Blank(); } }
        internal static Bitmap document_convert { get { return Blank(); } }
        internal static Bitmap doubleleft { get { return Blank(); } }
        internal static Bitmap doubleright { get { return Blank(); } }
        internal static Bitmap down { get { return Blank(); } }
        internal static Bitmap folderopen { get { return Blank(); } }
        internal static Bitmap help { get { return Blank(); } }
        internal static Bitmap lables_and_forms { get { return Blank(); } }
        internal static Bitmap left { get { return Blank(); } }
        internal static Bitmap microphone { get { return Blank(); } }
        internal static Bitmap procedureSelector { get { return Blank(); } }
        internal static Bitmap right { get { return Blank(); } }
        internal static Bitmap up { get { return Blank(); } }
        internal static Bitmap user2 { get { return Blank(); } }
        internal static Bitmap users1 { get { return Blank(); } }
    }
}

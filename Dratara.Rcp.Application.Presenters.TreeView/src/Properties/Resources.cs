/*
 * Supplies the 16x16 bitmaps that the node presenters register as node images.
 */
using System.Drawing;

namespace Dratara.Rcp.Application.Presenters.TreeView.Properties
{
    /// <summary>
    /// The node images. Blank 16x16 placeholders: the pictures themselves did not come with the
    /// source.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Every read creates a new 16x16 Bitmap, so no two reads share an instance; the presenters
        /// read each one once in their constructors and keep it in their image arrays.
        /// </summary>
        internal static Bitmap group_folder_16x16 { get { return Blank(); } }
        internal static Bitmap group_16x16 { get { return Blank(); } }
        internal static Bitmap person_16x16 { get { return Blank(); } }
        internal static Bitmap calendar_folder_16x16 { get { return Blank(); } }
        internal static Bitmap calendar_16x16 { get { return Blank(); } }
        internal static Bitmap event_log_folder_16x16 { get { return Blank(); } }
        internal static Bitmap event_log_16x16 { get { return Blank(); } }
        internal static Bitmap terminal_folder_16x16 { get { return Blank(); } }
        internal static Bitmap terminal_16x16 { get { return Blank(); } }

        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }
    }
}

/*
 * Supplies every menu, toolbar and button image as a static property that builds a new 16x16
 * bitmap filled with grey. Nothing is cached, so each read allocates a fresh Bitmap that no other
 * code holds.
 */
using System.Drawing;

namespace BizDraw.Properties
{
    /// <summary>
    /// The menu, toolbar and button images. The art is missing, so each one is a blank 16x16
    /// placeholder, a plain grey square.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Shared by every property below. The Bitmap it returns belongs to the caller, who is
        /// responsible for disposing it.
        /// </summary>
        private static Bitmap Placeholder()
        {
            Bitmap bitmap = new Bitmap(16, 16);
            // The Graphics is disposed as soon as the fill is done, but the bitmap it drew on
            // stays alive and is returned.
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Gray);
            }
            return bitmap;
        }

        /// <summary>
        /// Each of these is an expression-bodied getter, so every read calls Placeholder again; two
        /// reads of about give two distinct bitmaps.
        /// </summary>
        internal static Bitmap about => Placeholder();
        internal static Bitmap arrow_left_green => Placeholder();
        internal static Bitmap arrow_right_green => Placeholder();
        internal static Bitmap closewindow16x16 => Placeholder();
        internal static Bitmap copy16 => Placeholder();
        internal static Bitmap cut => Placeholder();
        internal static Bitmap delete => Placeholder();
        internal static Bitmap edit => Placeholder();
        internal static Bitmap exit => Placeholder();
        internal static Bitmap folder => Placeholder();
        internal static Bitmap layer_to_back => Placeholder();
        internal static Bitmap layer_to_front => Placeholder();
        internal static Bitmap new16 => Placeholder();
        internal static Bitmap open16 => Placeholder();
        internal static Bitmap paste => Placeholder();
        internal static Bitmap print16 => Placeholder();
        internal static Bitmap prop16 => Placeholder();
        internal static Bitmap redo => Placeholder();
        internal static Bitmap save16 => Placeholder();
        internal static Bitmap save_as => Placeholder();
        internal static Bitmap undo => Placeholder();
        internal static Bitmap zoom_in => Placeholder();
        internal static Bitmap zoom_out => Placeholder();
    }
}

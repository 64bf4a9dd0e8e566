/*
 * Exposes the program's images and icons as static properties, and every read builds a fresh
 * object through one of two private helpers. GetBitmap makes square bitmaps whose side each
 * property passes, and GetIcon makes 16 by 16 icons from a bitmap's icon handle. Nothing is cached
 * and no state is shared between calls. Each reader, on whatever thread, gets an object that no
 * other caller holds.
 */
namespace Alvolix.Properties
{
    /// <summary>
    /// The program's images, in the shape of a generated Resources.Designer.cs. The image files are
    /// not in the source: each image is a blank placeholder of its size, made anew on each
    /// call as a resource manager hands out a new object each time (the timers' threads draw them too).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Every member is static and none reads instance state, so an instance made here gives
        /// access to nothing beyond what the static properties return.
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        /// The size argument alone sets the result, a size by size bitmap. So users_comments65
        /// yields 64 by 64 and mobile_phone_search1 yields 24 by 24 because of the numbers passed,
        /// whatever digits the name holds.
        /// </summary>
        private static System.Drawing.Bitmap GetBitmap(string name, int size)
        {
            // The two-argument Bitmap constructor gives a 32-bit ARGB image. Because it is a new
            // object per call, a caller that draws on it or disposes it never touches another
            // caller's image.
            return new System.Drawing.Bitmap(size, size);
        }

        /// <summary>
        /// Icons always come out at one 16 by 16 size, since no icon property passes a size.
        /// </summary>
        private static System.Drawing.Icon GetIcon(string name)
        {
            // GetHicon makes a new icon handle from a fresh 16 by 16 bitmap on every call, and
            // Icon.FromHandle wraps it, so each read yields a distinct Icon with its own handle.
            return System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(16, 16).GetHicon());
        }

        /// <summary>
        /// Each getter is a single call, so reading back twice gives two different 32 by 32
        /// bitmaps, and comparing the two reads by reference is never equal.
        /// </summary>
        internal static System.Drawing.Bitmap back { get { return GetBitmap("back", 32); } }
        internal static System.Drawing.Bitmap calendar { get { return GetBitmap("calendar", 64); } }
        internal static System.Drawing.Bitmap chart { get { return GetBitmap("chart", 32); } }
        internal static System.Drawing.Bitmap chart64 { get { return GetBitmap("chart64", 64); } }
        internal static System.Drawing.Bitmap chart_info { get { return GetBitmap("chart_info", 64); } }
        internal static System.Drawing.Bitmap chart_info1 { get { return GetBitmap("chart_info1", 32); } }
        internal static System.Drawing.Bitmap comment { get { return GetBitmap("comment", 64); } }
        internal static System.Drawing.Bitmap computer_process1 { get { return GetBitmap("computer_process1", 64); } }
        /// <summary>
        /// This is one of the 16-pixel entries, along with database_process1, database_search,
        /// delete and repeat. The rest are 24, 32 or 64 pixels on a side.
        /// </summary>
        internal static System.Drawing.Bitmap computers { get { return GetBitmap("computers", 16); } }
        internal static System.Drawing.Bitmap database1 { get { return GetBitmap("database1", 64); } }
        internal static System.Drawing.Bitmap database2 { get { return GetBitmap("database2", 32); } }
        internal static System.Drawing.Bitmap database_down2 { get { return GetBitmap("database_down2", 32); } }
        internal static System.Drawing.Bitmap database_next1 { get { return GetBitmap("database_next1", 64); } }
        internal static System.Drawing.Bitmap database_next2 { get { return GetBitmap("database_next2", 32); } }
        internal static System.Drawing.Bitmap database_process1 { get { return GetBitmap("database_process1", 16); } }
        internal static System.Drawing.Bitmap database_search { get { return GetBitmap("database_search", 16); } }
        internal static System.Drawing.Bitmap delete { get { return GetBitmap("delete", 16); } }
        internal static System.Drawing.Bitmap editions64 { get { return GetBitmap("editions64", 64); } }
        internal static System.Drawing.Bitmap error { get { return GetBitmap("error", 64); } }
        internal static System.Drawing.Bitmap exchange64 { get { return GetBitmap("exchange64", 64); } }
        internal static System.Drawing.Bitmap folder_process { get { return GetBitmap("folder_process", 64); } }
        internal static System.Drawing.Bitmap globe1 { get { return GetBitmap("globe1", 64); } }
        internal static System.Drawing.Bitmap globe2 { get { return GetBitmap("globe2", 64); } }
        internal static System.Drawing.Bitmap globe3 { get { return GetBitmap("globe3", 64); } }
        internal static System.Drawing.Bitmap globe4 { get { return GetBitmap("globe4", 64); } }
        internal static System.Drawing.Bitmap globe5 { get { return GetBitmap("globe5", 64); } }
        internal static System.Drawing.Bitmap globe6 { get { return GetBitmap("globe6", 64); } }
        internal static System.Drawing.Bitmap globe7 { get { return GetBitmap("globe7", 64); } }
        internal static System.Drawing.Bitmap globe8 { get { return GetBitmap("globe8", 64); } }
        internal static System.Drawing.Bitmap globe_down2 { get { return GetBitmap("globe_down2", 64); } }
        internal static System.Drawing.Bitmap globe_down3 { get { return GetBitmap("globe_down3", 32); } }
        internal static System.Drawing.Bitmap globe_process1 { get { return GetBitmap("globe_process1", 64); } }
        internal static System.Drawing.Bitmap globe_search { get { return GetBitmap("globe_search", 64); } }
        internal static System.Drawing.Bitmap green_button { get { return GetBitmap("green_button", 64); } }
        internal static System.Drawing.Bitmap green_button_32 { get { return GetBitmap("green_button_32", 32); } }
        internal static System.Drawing.Bitmap home_search { get { return GetBitmap("home_search", 64); } }
        internal static System.Drawing.Bitmap info2 { get { return GetBitmap("info2", 64); } }
        internal static System.Drawing.Bitmap info3 { get { return GetBitmap("info3", 32); } }
        internal static System.Drawing.Bitmap mobile_phone_search { get { return GetBitmap("mobile_phone_search", 64); } }
        internal static System.Drawing.Bitmap mobile_phone_search1 { get { return GetBitmap("mobile_phone_search1", 24); } }
        internal static System.Drawing.Bitmap page_next { get { return GetBitmap("page_next", 64); } }
        internal static System.Drawing.Bitmap page_process { get { return GetBitmap("page_process", 64); } }
        internal static System.Drawing.Bitmap pages_add { get { return GetBitmap("pages_add", 64); } }
        internal static System.Drawing.Bitmap red_button_32 { get { return GetBitmap("red_button_32", 32); } }
        internal static System.Drawing.Bitmap repeat { get { return GetBitmap("repeat", 16); } }
        internal static System.Drawing.Bitmap save_32x32 { get { return GetBitmap("save_32x32", 32); } }
        internal static System.Drawing.Bitmap serverselection24 { get { return GetBitmap("serverselection24", 24); } }
        internal static System.Drawing.Bitmap subscription24 { get { return GetBitmap("subscription24", 24); } }
        internal static System.Drawing.Bitmap subscriptions { get { return GetBitmap("subscriptions", 64); } }
        internal static System.Drawing.Bitmap tools { get { return GetBitmap("tools", 32); } }
        internal static System.Drawing.Bitmap tools2 { get { return GetBitmap("tools2", 64); } }
        /// <summary>
        /// The four icon properties differ only in the name they pass, so transmit_icon,
        /// transmit_w1, transmit_w2 and transmitFail all give 16 by 16 icons made the same way.
        /// </summary>
        internal static System.Drawing.Icon transmit_icon { get { return GetIcon("transmit_icon"); } }
        internal static System.Drawing.Icon transmit_w1 { get { return GetIcon("transmit_w1"); } }
        internal static System.Drawing.Icon transmit_w2 { get { return GetIcon("transmit_w2"); } }
        internal static System.Drawing.Icon transmitFail { get { return GetIcon("transmitFail"); } }
        internal static System.Drawing.Bitmap user_edit1 { get { return GetBitmap("user_edit1", 64); } }
        internal static System.Drawing.Bitmap users_comments65 { get { return GetBitmap("users_comments65", 64); } }
        internal static System.Drawing.Bitmap warning_32 { get { return GetBitmap("warning_32", 32); } }
    }
}

/*
 * Saves and restores a Windows Forms form's size, position and window state through a FormDetails
 * record, and centers a form on the primary screen as the fallback. OnFormLoadPersistSizePos
 * applies the saved bounds only when the saved point PT lies inside some screen's working area.
 * Otherwise, or when the saved width or height is not positive, it calls CenterForm instead.
 * OnFormSavePersistSizePos copies bounds only while the form is Normal, so the record keeps the
 * last normal bounds. The intended pairing is save on close and load on open with the same record.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Alvolix.Utils
{
    /// <summary>
    /// GenUtils - misc utilities.
    /// </summary>
    public class GenUtils
    {
        #region "Persist Details on form closing."

        public static void OnFormLoadPersistSizePos(FormDetails loadFrom, Form formToLoad)
        {


            Screen[] sAry = Screen.AllScreens;
            Screen sfound = null;
            foreach (var s in sAry)
            {
                // The first screen whose working area contains the saved point is used; later
                // screens are not checked.
                if (s.WorkingArea.Contains(loadFrom.PT))
                {
                    sfound = s;
                    break;
                }
            }

            if (sfound != null)
            {
                formToLoad.Left = loadFrom.Left;
                formToLoad.Top = loadFrom.Top;
                formToLoad.Height = loadFrom.Height;
                formToLoad.Width = loadFrom.Width;
                // Bounds were already copied above, so a nonpositive saved size (for example a
                // record with Width 0) is replaced by centering. Centering uses whatever size the
                // form now holds, or 950x750 if that is not positive.
                if(loadFrom.Width <= 0 || loadFrom.Height <= 0)
                {
                    if (formToLoad.Width > 0 && formToLoad.Height > 0)
                    {
                        CenterForm(formToLoad, formToLoad.Width, formToLoad.Height);
                        return;
                    }
                    else
                    {
                        CenterForm(formToLoad);
                        return;
                    }
                }

                if (loadFrom.State == FormWindowState.Maximized)
                {
                    //First maxmize, so that it displayes on the max screen size.
                    //But then set its size and position to the last used, so that
                    //if user opens the
                    //form up after exit, it is in the same size and position as last
                    //used. 

                    formToLoad.Left = sfound.WorkingArea.Left;
                    formToLoad.Top = sfound.WorkingArea.Top;
                    formToLoad.Height = sfound.WorkingArea.Height;
                    formToLoad.Width = sfound.WorkingArea.Width;
                    //Maximize...
                    formToLoad.WindowState = FormWindowState.Maximized;
                    //Restore previous form size, so that next time form opened, its in the
                    //same pos as current...
                    formToLoad.Left = loadFrom.Left;
                    formToLoad.Top = loadFrom.Top;
                    formToLoad.Height = loadFrom.Height;
                    formToLoad.Width = loadFrom.Width;
                }
                else
                {
                    formToLoad.WindowState = loadFrom.State;
                }

            }
            else
            {
                // The saved point is on no current screen, for example after a monitor is removed.
                // The form is centered on the primary screen, but the saved window state is still
                // applied.
                if (formToLoad.Width > 0 && formToLoad.Height > 0)
                {
                    CenterForm(formToLoad, formToLoad.Width, formToLoad.Height);
                }
                else
                {
                    CenterForm(formToLoad);
                }
                formToLoad.WindowState = loadFrom.State;

            }
            return;



        }


        public static void OnFormSavePersistSizePos(ref FormDetails persistTo, Form formToPersist)
        {
            // Maximized or minimized bounds are not saved, because they would overwrite the normal
            // size that the load step restores after maximizing.
            if (formToPersist.WindowState == FormWindowState.Normal)
            {
                persistTo.Left = formToPersist.Left;
                persistTo.Top = formToPersist.Top;
                persistTo.Width = formToPersist.Width;
                persistTo.Height = formToPersist.Height;
            }
            persistTo.State = formToPersist.WindowState;

            return;

        }

        public static void CenterForm(Form form)
        {
            // 950x750 is the default size when no usable size is known.
            CenterForm(form, 950, 750);
        }
        public static void CenterForm(Form form, int atWidth, int atHeight)
        {
            Screen sprimary = Screen.PrimaryScreen;
            // Working areas narrower than 1024 pixels ignore the requested size and maximize
            // instead.
            if (sprimary.WorkingArea.Width < 1024)
            {
                //On small screens, always open maximized...
                form.WindowState = FormWindowState.Maximized;
            }
            else
            {
                //On larger size, always open Normal, with reasonable size and centered...
                form.Width = Math.Min(atWidth, sprimary.WorkingArea.Width);
                form.Height = Math.Min(atHeight, sprimary.WorkingArea.Height);
                // For example, a 1920x1040 working area at the origin with a 950x750 form gives
                // Top (1040-750)/2 = 145 and Left (1920-950)/2 = 485.
                form.Top = Math.Max(0, sprimary.WorkingArea.Top + ((sprimary.WorkingArea.Height - form.Height) / 2));
                form.Left = Math.Max(0, sprimary.WorkingArea.Left + ((sprimary.WorkingArea.Width - form.Width) / 2));
                form.WindowState = FormWindowState.Normal;
            }
        }
        #endregion "Persist Details on form closing."

    }// End GenUtils.
}

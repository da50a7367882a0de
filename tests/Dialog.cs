// Dialog.cs: drives LogoSel as a person does, through its controls and the real open dialog.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LogoSelect;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Dialog
{
    const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
    static Exception excInTick;     // Failure inside a timer tick, rethrown outside the message loop

    public static LogoSel Open()
    {
        LogoSel frmLogo = new LogoSel();
        frmLogo.Show();
        Application.DoEvents();
        return frmLogo;
    }

    public static T Find<T>(Form frm, string strName) where T : Control
    {
        return (T)frm.Controls.Find(strName, true)[0];
    }

    public static T Field<T>(object obj, string strName)
    {
        return (T)obj.GetType().GetField(strName, Hidden).GetValue(obj);
    }

    public static Rectangle Pic(LogoSel frmLogo) { return Field<Rectangle>(frmLogo, "recPic"); }

    // Raises a protected On... method, so the designer's wiring runs
    public static void Raise(object obj, string strMethod, EventArgs e)
    {
        Type typ = obj is Control ? typeof(Control) : obj.GetType();
        typ.GetMethod(strMethod, Hidden, null, new[] { e.GetType() }, null).Invoke(obj, new object[] { e });
    }

    // Presses and releases one arrow panel, a single 2-pixel step
    public static void Nudge(LogoSel frmLogo, string strPanel)
    {
        Panel pnl = Find<Panel>(frmLogo, strPanel);
        Raise(pnl, "OnMouseDown", Mouse(1, 1));
        Raise(pnl, "OnMouseUp", Mouse(1, 1));
    }

    public static MouseEventArgs Mouse(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

    // Runs act on the first shown form that pick accepts, from a timer inside the running message loop
    public static void WhenShown(Func<Form, bool> pick, Action<Form> act)
    {
        Timer tmr = new Timer { Interval = 50 };
        tmr.Tick += (s, e) =>
        {
            Form frm = new List<Form>(Application.OpenForms.Cast<Form>()).FirstOrDefault(pick);
            if (frm == null || !frm.Visible) return;
            tmr.Dispose();
            try { act(frm); }
            catch (Exception exc) { excInTick = exc; frm.Close(); }
        };
        tmr.Start();
    }

    // Starts the program through its entry point and runs act on its dialog once it is shown
    public static void RunProgram(Action<LogoSel> act)
    {
        List<Form> lstOld = new List<Form>(Application.OpenForms.Cast<Form>());
        WhenShown(frm => frm is LogoSel && !lstOld.Contains(frm), frm => act((LogoSel)frm));
        typeof(LogoSel).Assembly.EntryPoint.Invoke(null, null);
        Rethrow();
    }

    public static void Rethrow()
    {
        Exception exc = excInTick;
        excInTick = null;
        if (exc != null) throw new Exception("in a timer tick", exc);
    }

    // Presses Find Logo and answers the open dialog with strFile, or cancels it when strFile is null
    public static OpenFileDialog Load(LogoSel frmLogo, string strFile)
    {
        OpenFileDialog dlgOpen = null;
        WhenShown(frm => !(frm is LogoSel), frm =>
        {
            dlgOpen = Field<OpenFileDialog>(frm, "owner");
            if (strFile == null)
            {
                frm.Controls.OfType<Button>().Single(b => b.Text == "Cancel").PerformClick();
                return;
            }
            frm.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = strFile;
            frm.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        });
        Find<Button>(frmLogo, "bttnFinLogo").PerformClick();
        Rethrow();
        return dlgOpen;
    }

    // A one-colour image made at run time in the temp folder
    public static string Image(int nWidth, int nHeight)
    {
        string strFile = Path.Combine(Path.GetTempPath(), "logosel-" + nWidth + "x" + nHeight + ".jpg");
        using (Bitmap bmp = new Bitmap(nWidth, nHeight))
        {
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
            bmp.Save(strFile, ImageFormat.Jpeg);
        }
        return strFile;
    }

    // What the picture box shows, painted by its own handlers
    public static Bitmap Shot(LogoSel frmLogo)
    {
        PictureBox picbox = Find<PictureBox>(frmLogo, "picboxLogo");
        Bitmap bmp = new Bitmap(picbox.ClientSize.Width, picbox.ClientSize.Height);
        picbox.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
        return bmp;
    }

    public static bool IsRed(Color c) { return c.R > 200 && c.G < 60 && c.B < 60; }
}

// LogoSelTests.cs: one test for each job of the logo select dialog, then the rules they rest on.

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using LogoSelect;
using Xunit;
using static Dialog;

/// <summary>
/// Each test drives one LogoSel dialog through the Dialog helpers: the form comes from Open, or
/// from RunProgram through the entry point, and Load presses Find Logo and answers the real open
/// dialog with a JPEG that Image fills with red. Results are read back from the private fields
/// recPic, MoveTimer and bUp, bDown, bLeft, bRight by reflection, and as pixels from Shot. Nudge
/// and Raise call the protected mouse and tick methods directly, so the dialog's own handlers run
/// without real input or waiting.
/// </summary>
public class LogoSelTests
{
    //
    // Start and Close, through the program's own entry point
    //
    [Fact]
    public void StartOpensTheEmptyDialogCentredOnKeepRatio()
    {
        RunProgram(frmLogo =>
        {
            Rectangle recScreen = Screen.FromControl(frmLogo).WorkingArea;
            // The form's centre must be within 10 pixels across and 20 down of the working area's
            // centre.
            Assert.InRange(frmLogo.Left + frmLogo.Width / 2 - (recScreen.Left + recScreen.Width / 2), -10, 10);
            Assert.InRange(frmLogo.Top + frmLogo.Height / 2 - (recScreen.Top + recScreen.Height / 2), -20, 20);

            // The one-pixel frame around the box, drawn by the form's own OnPaint
            PictureBox picbox = Find<PictureBox>(frmLogo, "picboxLogo");
            // The form is painted into an off-screen bitmap by calling its protected OnPaint, so
            // only the form's own drawing lands there and the picture box child is not drawn.
            Bitmap bmpForm = new Bitmap(frmLogo.ClientSize.Width, frmLogo.ClientSize.Height);
            using (Graphics g = Graphics.FromImage(bmpForm))
                Raise(frmLogo, "OnPaint", new PaintEventArgs(g, frmLogo.ClientRectangle));
            // Right and Bottom are one past the box, so these pixels lie just outside it; a pixel
            // two steps out that differs shows the frame is one pixel wide.
            Color colorFrame = bmpForm.GetPixel(picbox.Left - 1, picbox.Top + 5);
            Assert.Equal(SystemColors.ControlDarkDark.ToArgb(), colorFrame.ToArgb());
            Assert.Equal(colorFrame, bmpForm.GetPixel(picbox.Right, picbox.Bottom));
            Assert.NotEqual(colorFrame, bmpForm.GetPixel(picbox.Left - 2, picbox.Top + 5));
            Bitmap bmpBox = Shot(frmLogo);
            // Sampling every seventh pixel, the empty box must be one uniform colour.
            for (int x = 0; x < bmpBox.Width; x += 7)
                for (int y = 0; y < bmpBox.Height; y += 7)
                    Assert.Equal(bmpBox.GetPixel(0, 0), bmpBox.GetPixel(x, y));

            Assert.True(Find<RadioButton>(frmLogo, "radioKeepRatio").Checked);
            NumericUpDown nmric = Find<NumericUpDown>(frmLogo, "nmricScale");
            Assert.Equal(100, nmric.Value);
            Assert.False(nmric.Enabled);
            Assert.False(Find<Button>(frmLogo, "bttnConfirm").Enabled);
            Assert.Equal("", Find<Label>(frmLogo, "lblConfirmation").Text);
            frmLogo.Close();
        });
    }

    [Fact]
    public void CloseEndsTheProgram()
    {
        // Captured so the form can still be checked after the entry point returns.
        LogoSel frmStarted = null;
        RunProgram(frmLogo =>
        {
            frmStarted = frmLogo;
            Find<Button>(frmLogo, "bttnClose").PerformClick();
        });
        // RunProgram returns only once the entry point's message loop has ended, so a disposed
        // form shows Close ended the program.
        Assert.True(frmStarted.IsDisposed);
    }

    //
    // Find Logo
    //
    [Fact]
    public void FindLogoLoadsTheChosenFileFromPersonalOnJpg()
    {
        LogoSel frmLogo = Open();
        // Load returns the dialog read from the shown form's owner field, so its settings can be
        // checked after it has closed.
        OpenFileDialog dlgOpen = Load(frmLogo, Image(400, 200));

        Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), dlgOpen.InitialDirectory);
        // Filter holds description and pattern pairs and FilterIndex counts from 1, so the
        // selected pattern sits at 2n-1; FilterIndex 2 reads entry 3.
        Assert.Contains("*.jpg", dlgOpen.Filter.Split('|')[2 * dlgOpen.FilterIndex - 1]);
        Assert.True(Find<Button>(frmLogo, "bttnConfirm").Enabled);
        Assert.Equal("", Find<Label>(frmLogo, "lblConfirmation").Text);
        Rectangle recPic = Pic(frmLogo);
        // The middle of the fitted rectangle must be red, since the loaded image is one solid red
        // colour.
        Assert.True(IsRed(Shot(frmLogo).GetPixel(recPic.X + recPic.Width / 2, recPic.Y + recPic.Height / 2)));

        // A file that is not an image keeps the logo that is shown
        string strText = Path.Combine(Path.GetTempPath(), "logosel-text.txt");
        // The text file fails as an image, so the fitted rectangle and the red logo must stay, and
        // the label turns yellow.
        File.WriteAllText(strText, "not an image");
        Load(frmLogo, strText);
        Assert.Equal(recPic, Pic(frmLogo));
        Assert.True(IsRed(Shot(frmLogo).GetPixel(recPic.X + recPic.Width / 2, recPic.Y + recPic.Height / 2)));
        Assert.Equal(Color.Yellow, Find<Label>(frmLogo, "lblConfirmation").BackColor);
        frmLogo.Close();
    }

    [Fact]
    public void CancelInTheOpenDialogChangesNothing()
    {
        LogoSel frmLogo = Open();
        // Cancelling with no logo loaded must leave Confirm disabled.
        Load(frmLogo, null);
        Assert.False(Find<Button>(frmLogo, "bttnConfirm").Enabled);

        Load(frmLogo, Image(400, 200));
        // The nudge gives the logo an offset, so the later cancel also proves the offset survives.
        Nudge(frmLogo, "pnlLeft");
        Rectangle recPic = Pic(frmLogo);
        Color colorMid = Shot(frmLogo).GetPixel(recPic.X + recPic.Width / 2, recPic.Y + 1);

        Load(frmLogo, null);
        Assert.Equal(recPic, Pic(frmLogo));
        Assert.Equal(colorMid, Shot(frmLogo).GetPixel(recPic.X + recPic.Width / 2, recPic.Y + 1));
        Assert.True(Find<Button>(frmLogo, "bttnConfirm").Enabled);
        frmLogo.Close();
    }

    //
    // Confirm
    //
    [Fact]
    public void ConfirmSavesTheBoxBesideTheExecutableButNotOverItsSource()
    {
        LogoSel frmLogo = Open();
        Size sizeBox = Find<PictureBox>(frmLogo, "picboxLogo").ClientSize;
        // The old file is deleted first, so a file left by an earlier run cannot make the test
        // pass.
        string strSaved = Path.Combine(Path.GetDirectoryName(typeof(LogoSel).Assembly.Location), "CustomerLogo.jpeg");
        File.Delete(strSaved);
        Label lblConfirmation = Find<Label>(frmLogo, "lblConfirmation");
        Button bttnConfirm = Find<Button>(frmLogo, "bttnConfirm");

        Load(frmLogo, Image(400, 200));
        bttnConfirm.PerformClick();
        Assert.Equal("The image is saved as Logo", lblConfirmation.Text);
        Rectangle recPic = Pic(frmLogo);
        // The bitmap is disposed before the file is read and loaded again below, so it holds no
        // lock on it.
        using (Bitmap bmpSaved = new Bitmap(strSaved))
        {
            Assert.Equal(ImageFormat.Jpeg.Guid, bmpSaved.RawFormat.Guid);
            // The saved image is the whole box, not just the logo: red just inside the fitted
            // rectangle and not red in the margin beside it.
            Assert.Equal(sizeBox, bmpSaved.Size);
            Assert.True(IsRed(bmpSaved.GetPixel(recPic.X + 5, sizeBox.Height / 2)));
            Assert.False(IsRed(bmpSaved.GetPixel(recPic.X - 5, sizeBox.Height / 2)));
        }

        // The saved file is loaded as the source and confirmed again; the refusal must leave its
        // bytes unchanged.
        byte[] byteSaved = File.ReadAllBytes(strSaved);
        Load(frmLogo, strSaved);
        bttnConfirm.PerformClick();
        Assert.Equal("Change source file name first!", lblConfirmation.Text);
        Assert.Equal(Color.Yellow, lblConfirmation.BackColor);
        Assert.Equal(byteSaved, File.ReadAllBytes(strSaved));
        frmLogo.Close();
    }

    //
    // Fit modes
    //
    [Fact]
    public void KeepRatioFillsHeightOrWidthAndCentres()
    {
        LogoSel frmLogo = Open();
        Size sizeBox = Find<PictureBox>(frmLogo, "picboxLogo").ClientSize;
        int nW = sizeBox.Width, nH = sizeBox.Height;

        // Taller than the box: full height, centred across
        Load(frmLogo, Image(400, 200));
        // A 2:1 logo fills the height nH, so its width is 2nH and it is centred by half the spare
        // width.
        Assert.Equal(new Rectangle((nW - 2 * nH) / 2, 0, 2 * nH, nH), Pic(frmLogo));
        // Wider than the box: full width, centred down
        Load(frmLogo, Image(2 * nW, nH));
        // A 2nW by nH logo fills the width, so its height is nH/2 with integer division; with nH
        // 151 that gives 75 high at y 38.
        Assert.Equal(new Rectangle(0, (nH - nH / 2) / 2, nW, nH / 2), Pic(frmLogo));
        // Same ratio as the box: fills it
        Load(frmLogo, Image(nW, nH));
        Assert.Equal(new Rectangle(0, 0, nW, nH), Pic(frmLogo));

        // Choosing the mode again fits the loaded logo anew
        Load(frmLogo, Image(400, 200));
        // Switching away and back makes the dialog fit the loaded logo anew, which must give the
        // first rectangle again.
        Find<RadioButton>(frmLogo, "radioStretch").PerformClick();
        Find<RadioButton>(frmLogo, "radioKeepRatio").PerformClick();
        Assert.Equal(new Rectangle((nW - 2 * nH) / 2, 0, 2 * nH, nH), Pic(frmLogo));
        frmLogo.Close();
    }

    [Fact]
    public void StretchFillsTheBoxAndDiscardsOffsets()
    {
        LogoSel frmLogo = Open();
        Rectangle recBox = Find<PictureBox>(frmLogo, "picboxLogo").ClientRectangle;
        RadioButton radioStretch = Find<RadioButton>(frmLogo, "radioStretch");
        radioStretch.PerformClick();
        // With nothing loaded, Stretch already sets the rectangle to the whole box.
        Assert.Equal(recBox, Pic(frmLogo));

        Load(frmLogo, Image(400, 200));
        Nudge(frmLogo, "pnlUp");
        // The up arrow increases Y by 2.
        Assert.Equal(2, Pic(frmLogo).Y);
        // Clicking Stretch again drops the offset, so the logo fills the box again.
        radioStretch.PerformClick();
        Assert.Equal(recBox, Pic(frmLogo));
        Bitmap bmpBox = Shot(frmLogo);
        Assert.True(IsRed(bmpBox.GetPixel(2, 2)));
        Assert.True(IsRed(bmpBox.GetPixel(recBox.Width - 3, recBox.Height - 3)));
        frmLogo.Close();
    }

    [Fact]
    public void ScaleToSizeDrawsThePercentFromTheCorner()
    {
        LogoSel frmLogo = Open();
        NumericUpDown nmric = Find<NumericUpDown>(frmLogo, "nmricScale");
        RadioButton radioScale = Find<RadioButton>(frmLogo, "radioScaleSize");
        radioScale.PerformClick();
        Assert.True(nmric.Enabled);

        Load(frmLogo, Image(333, 120));
        Assert.Equal(new Rectangle(0, 0, 333, 120), Pic(frmLogo));
        nmric.Value = 150;                  // 499.5 x 180, truncated
        Assert.Equal(new Rectangle(0, 0, 499, 180), Pic(frmLogo));
        Bitmap bmpBox = Shot(frmLogo);
        Assert.True(IsRed(bmpBox.GetPixel(2, 2)));
        // Pixel 496 lies inside the 499-wide logo and 502 lies past it.
        Assert.True(IsRed(bmpBox.GetPixel(496, 60)));
        Assert.False(IsRed(bmpBox.GetPixel(502, 60)));

        // A % change keeps the arrow offset, choosing the mode resets it
        Nudge(frmLogo, "pnlLeft");
        nmric.Value = 100;
        Assert.Equal(new Rectangle(2, 0, 333, 120), Pic(frmLogo));
        radioScale.PerformClick();
        Assert.Equal(new Rectangle(0, 0, 333, 120), Pic(frmLogo));
        frmLogo.Close();
    }

    //
    // Arrow buttons
    //
    [Fact]
    public void ArrowsMoveTwoPixelsAndRepeatWhileHeld()
    {
        LogoSel frmLogo = Open();
        // The timer is read by reflection so the test can raise its ticks itself instead of
        // waiting.
        Timer tmrMove = Field<Timer>(frmLogo, "MoveTimer");
        // Each tuple holds the panel and the X and Y change for one step; left and up add 2, right
        // and down subtract 2.
        foreach (var arrow in new[] { ("pnlLeft", 2, 0), ("pnlRight", -2, 0), ("pnlUp", 0, 2), ("pnlDown", 0, -2) })
        {
            Panel pnl = Find<Panel>(frmLogo, arrow.Item1);
            Point pntStart = Pic(frmLogo).Location;
            // Pressing moves the logo one step at once and starts the repeat timer.
            Raise(pnl, "OnMouseDown", Mouse(1, 1));
            Assert.Equal(new Point(pntStart.X + arrow.Item2, pntStart.Y + arrow.Item3), Pic(frmLogo).Location);
            Assert.True(tmrMove.Enabled);
            Assert.Equal(150, tmrMove.Interval);
            // Each tick while held adds one more step, giving two steps in all.
            Raise(tmrMove, "OnTick", EventArgs.Empty);
            Assert.Equal(new Point(pntStart.X + 2 * arrow.Item2, pntStart.Y + 2 * arrow.Item3), Pic(frmLogo).Location);
            // After release the timer is off, and even a tick raised by hand must leave the
            // position unchanged.
            Raise(pnl, "OnMouseUp", Mouse(1, 1));
            Assert.False(tmrMove.Enabled);
            Raise(tmrMove, "OnTick", EventArgs.Empty);
            Assert.Equal(new Point(pntStart.X + 2 * arrow.Item2, pntStart.Y + 2 * arrow.Item3), Pic(frmLogo).Location);
        }
        frmLogo.Close();
    }

    [Fact]
    public void ArrowsLightOnlyInsideTheirTriangles()
    {
        LogoSel frmLogo = Open();
        // Panel, the flag its Paint handler reads, then a point inside its triangle and one outside,
        // in tenths of the panel
        foreach (var arrow in new[] { ("pnlUp", "bUp", 2, 9, 3, 6), ("pnlDown", "bDown", 8, 1, 7, 4),
                                      ("pnlLeft", "bLeft", 9, 5, 6, 1), ("pnlRight", "bRight", 1, 5, 4, 1) })
        {
            Panel pnl = Find<Panel>(frmLogo, arrow.Item1);
            int nW = pnl.ClientSize.Width, nH = pnl.ClientSize.Height;
            // The outside point is tried first, so the flag must still be false before the inside
            // point sets it.
            Raise(pnl, "OnMouseMove", Mouse(nW * arrow.Item5 / 10, nH * arrow.Item6 / 10));
            Assert.False(Field<bool>(frmLogo, arrow.Item2), arrow.Item1 + " outside");
            Raise(pnl, "OnMouseMove", Mouse(nW * arrow.Item3 / 10, nH * arrow.Item4 / 10));
            Assert.True(Field<bool>(frmLogo, arrow.Item2), arrow.Item1 + " inside");
            // Leaving the panel must clear the flag again.
            Raise(pnl, "OnMouseLeave", EventArgs.Empty);
            Assert.False(Field<bool>(frmLogo, arrow.Item2), arrow.Item1 + " left");
        }
        frmLogo.Close();
    }
}

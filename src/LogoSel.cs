/*
 * Lets the user load an image file, place it inside a fixed picture box and save what the box
 * shows as a JPEG next to the running assembly. Loading, the three fit-mode radio buttons, the
 * percentage box and the four triangle panels all rewrite one shared destination rectangle,
 * recPic, and then invalidate the picture box. The box's Paint handler draws the image into that
 * rectangle, and Confirm captures that rendering as the saved logo. The triangles are polygons
 * built from their panels' sizes in the constructor; mouse moves hit-test them to pick a hover
 * colour, and mouse down with a repeating timer nudges recPic by 2 pixels.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;

namespace LogoSelect
{
    public class LogoSel : Form
    {
        // Brush, Pen for trinagle drawing
        // brshOn, penOn: used when triangle's mouse position is over
        SolidBrush brshTri, brshOn;
        Pen penTri, penOn;

        // Selected logo
        private Bitmap bmpLogo;     // Logo
        /// <summary>
        /// Destination rectangle in picture-box client coordinates; picboxLogo_Paint stretches the
        /// whole image into it, so its size sets the scale and its X/Y the placement.
        /// </summary>
        private Rectangle recPic;   // Select with mouse
        /// <summary>
        /// Holds the same object as bmpLogo once a file loads; it is only ever disposed through
        /// bmpLogo.
        /// </summary>
        private Image imgLogo;      // Scaled image to recPic for Paint methode in PictureBox
        /// <summary>
        /// Decides how recPic is rebuilt when a new file loads; the radio-button Click handlers set
        /// it.
        /// </summary>
        ImageFitMode imgFitMode;    // Adjust the Logo to Fit in Selecting Area Selection 

        /// <summary>
        /// Path of the last image that loaded successfully; Confirm does nothing while it is null
        /// or empty.
        /// </summary>
        private String strSrcFileName;  // Source File Name Storage
        /// <summary>
        /// Set once in the constructor to the user's Personal (Documents) folder and used as the
        /// open dialog's first folder.
        /// </summary>
        String strMyDocuPath;               

        // PictureBox Logo Area Selecton
        private bool bLMouseDown;
        /// <summary>
        /// At most one of these four is true at a time; each MouseDown sets its own and clears the
        /// rest, and MoveTimer_Tick reads them to repeat the nudge.
        /// </summary>
        private bool bRMouseDown;
        private bool bUMouseDown;
        private bool bDMouseDown;

        // Triangle Button
        Point[] pntUp = new Point[3];
        /// <summary>
        /// Three vertices per triangle in the owning panel's client coordinates, filled in by the
        /// constructor and shared by the Paint and MouseMove handlers.
        /// </summary>
        Point[] pntDown = new Point[3];
        Point[] pntLeft = new Point[3];
        Point[] pntRight = new Point[3];
        /// <summary>
        /// Hover flags: true while the mouse is inside that triangle, which makes its Paint handler
        /// use brshOn/penOn instead of brshTri/penTri.
        /// </summary>
        private bool bUp, bDown, bLeft, bRight;

        GraphicsPath pathUp, pathDown, pathLeft, pathRight;

        /// <summary>
        /// The confirmation label's background as set by the designer, kept so Confirm can clear
        /// the yellow warning colour.
        /// </summary>
        Color colorSysBack;

        // Designer components
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picboxLogo;
        private System.Windows.Forms.Button bttnFinLogo;
        private System.Windows.Forms.RadioButton radioStretch;
        private System.Windows.Forms.Button bttnConfirm;
        private System.Windows.Forms.GroupBox grpLoadMode;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlUp;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlDown;
        private System.Windows.Forms.RadioButton radioScaleSize;
        private System.Windows.Forms.NumericUpDown nmricScale;
        private System.Windows.Forms.RadioButton radioKeepRatio;
        private System.Windows.Forms.Label lblConfirmation;
        private System.Windows.Forms.Label lblScale;
        /// <summary>
        /// Repeats the nudge while a triangle is held down; started by the MouseDown handlers and
        /// stopped by the shared MouseUp handler.
        /// </summary>
        private System.Windows.Forms.Timer MoveTimer;
        private System.Windows.Forms.Button bttnClose;

        //
        // Constructor
        //
        public LogoSel()
        {
            // Must run first: every statement below reads control sizes or sets properties on
            // controls this call creates.
            InitializeComponent();

            // Set form position
            StartPosition = FormStartPosition.CenterScreen;

            // Set Triangle drawing pens
            brshTri = new SolidBrush(SystemColors.ControlDarkDark);
            penTri = new Pen(brshTri);
            brshOn = new SolidBrush(SystemColors.ControlDark);
            penOn = new Pen(brshOn);

            // Set polygon vertices
            pntUp[0].X = 0;
            // Each triangle fills half its panel. With a 36x36 client area, Up is
            // (0,36),(18,18),(36,36); Down is (0,0),(36,0),(18,18); Left is
            // (18,18),(36,0),(36,36); Right is (0,0),(18,18),(0,36).
            pntUp[0].Y = pnlUp.ClientRectangle.Height;
            pntUp[1].X = pnlUp.ClientRectangle.Width / 2;
            pntUp[1].Y = pnlUp.ClientRectangle.Height / 2;
            pntUp[2].X = pnlUp.ClientRectangle.Width;
            pntUp[2].Y = pnlUp.ClientRectangle.Height;
            pntDown[0].X = 0;
            pntDown[0].Y = 0;
            pntDown[1].X = pnlDown.ClientRectangle.Width;
            pntDown[1].Y = 0;
            pntDown[2].X = pnlDown.ClientRectangle.Width / 2;
            pntDown[2].Y = pnlDown.ClientRectangle.Height / 2;
            pntLeft[0].X = pnlLeft.ClientRectangle.Width / 2;
            pntLeft[0].Y = pnlLeft.ClientRectangle.Height / 2;
            pntLeft[1].X = pnlLeft.ClientRectangle.Width;
            pntLeft[1].Y = 0;
            pntLeft[2].X = pnlLeft.ClientRectangle.Width;
            pntLeft[2].Y = pnlLeft.ClientRectangle.Height;
            pntRight[0].X = 0;
            pntRight[0].Y = 0;
            pntRight[1].X = pnlRight.ClientRectangle.Width / 2;
            pntRight[1].Y = pnlRight.ClientRectangle.Height / 2;
            pntRight[2].X = 0;
            pntRight[2].Y = pnlRight.ClientRectangle.Height;

            // No triangle starts in its hover colour.
            bUp = bDown = bLeft = bRight = false;

            // Set selection area to whole PictureBox area
            recPic = new System.Drawing.Rectangle();
            // Starts as the full box, the same rectangle Stretch To Fit uses.
            recPic.X = recPic.Y = 0;
            recPic.Width = picboxLogo.ClientRectangle.Width;
            recPic.Height = picboxLogo.ClientRectangle.Height;

            // This raises ValueChanged, but that handler does nothing while bmpLogo is still null.
            nmricScale.Value = 100;             // 100% selected
            nmricScale.Enabled = false;        
            radioKeepRatio.Select();            // Keep ratio selected   
            // Select does not raise the radio button's Click handler, so the matching mode is set
            // here directly.
            imgFitMode = ImageFitMode.KeppAspectRatioToFit;
            // Read before any warning can turn the label yellow.
            colorSysBack = this.lblConfirmation.BackColor;

            lblConfirmation.Text = "";          // Clear confirmation label
            bttnConfirm.Enabled = false;        // Set confirmation button disable until the image is loaded

            // For triangle navigation buttons
            bLMouseDown = bRMouseDown = bUMouseDown = bDMouseDown = false;
            // Overrides the 200 ms interval set in InitializeComponent, so a held triangle moves 2
            // pixels about every 150 ms.
            MoveTimer.Interval = 150;

            strMyDocuPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        //
        // Logo File Select Button
        //
        private void bttnSelectLogo_Click(object sender, EventArgs e)
        {
            // Load and Fit the Selected Logo
            OpenFileDialog dlgFindLogo = new OpenFileDialog();
            dlgFindLogo.InitialDirectory = strMyDocuPath;
            dlgFindLogo.Filter = "bitmap file(*.bmp)|*.bmp|icon file(*.ico)|*.ico|jpg,jpeg files(*.jpg)|*.jpg|tif,tiff file(*.tif)|*.tif|All files(*.*)|*.*";
            // FilterIndex is 1-based, so 3 preselects the jpg filter.
            dlgFindLogo.FilterIndex = 3;
            dlgFindLogo.RestoreDirectory = true;
            
            if (dlgFindLogo.ShowDialog() == DialogResult.OK)
            {
                string strFileName;
                strFileName = dlgFindLogo.FileName;

                // A file that GDI+ cannot read as an image keeps the current logo
                Bitmap bmpNew;
                try
                {
                    // Constructing the Bitmap keeps the file open for as long as the bitmap lives.
                    bmpNew = new Bitmap(strFileName);
                }
                catch (Exception exc) when (exc is ArgumentException || exc is OutOfMemoryException)
                {
                    lblConfirmation.BackColor = Color.Yellow;
                    lblConfirmation.Text = "Not an image file!";
                    return;
                }
                // Recorded only after a successful load, so a failed load leaves the previous path
                // and logo in place.
                strSrcFileName = strFileName;
                
                // The old bitmap is disposed only after the new one exists, which releases its
                // file.
                if (bmpLogo != null) bmpLogo.Dispose();
                bmpLogo = bmpNew;
                imgLogo = bmpLogo;

                // Recalculate drawing area if the logo scaling option is selected 
                if (imgFitMode == ImageFitMode.KeppAspectRatioToFit)                         // 'Keep Aspect Ratio To Fit' == 0
                {
                    // Needs imgLogo, which is assigned just above.
                    KeepAspectRatioToFit(imgLogo);
                }
                else if (imgFitMode == ImageFitMode.ScaleToSize)
                {
                    recPic.X = 0;
                    recPic.Y = 0;
                    // Scale is a percentage of the file's own pixel size, with the decimal result
                    // truncated; for example 150% of a 333-pixel width gives 499.5, stored as 499.
                    // X and Y go back to 0, which drops any earlier nudge.
                    recPic.Width = (int)(nmricScale.Value * bmpLogo.Width / 100); 
                    recPic.Height = (int)(nmricScale.Value * bmpLogo.Height / 100);
                }
                else                                                                        // for other cases
                {
                    // Stretch To Fit: the image is drawn over the whole client area whatever its
                    // aspect ratio.
                    recPic.X = recPic.Y = 0;
                    recPic.Width = picboxLogo.ClientRectangle.Width;                 
                    recPic.Height = picboxLogo.ClientRectangle.Height;
                }

                lblConfirmation.Text = "";          // Clear confirmation label
                picboxLogo.Invalidate();            // Draw logo
                bttnConfirm.Enabled = true;         // Enable confirmation button
            }
        }

        //
        // Triangle Button Drawing
        //
        // Triangle up button
        private void pnlUp_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The outline is drawn before the fill in the same colour, so the triangle's edge
            // pixels are covered too.
            if (bUp)
            {
                g.DrawPolygon(penOn, pntUp);
                g.FillPolygon(brshOn, pntUp);
            }
            else
            {
                g.DrawPolygon(penTri, pntUp);
                g.FillPolygon(brshTri, pntUp);
            }
        }
        // Triangle down button
        private void pnlDown_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (bDown)
            {
                g.DrawPolygon(penOn, pntDown);
                g.FillPolygon(brshOn, pntDown);
            }
            else
            {
                g.DrawPolygon(penTri, pntDown);
                g.FillPolygon(brshTri, pntDown);
            }
        }
        // Triangle left button
        private void pnlLeft_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (bLeft)
            {
                g.DrawPolygon(penOn, pntLeft);
                g.FillPolygon(brshOn, pntLeft);
            }
            else
            {
                g.DrawPolygon(penTri, pntLeft);
                g.FillPolygon(brshTri, pntLeft);
            }
        }
        // Triangle right button
        private void pnlRight_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (bRight)
            {
                g.DrawPolygon(penOn, pntRight);
                g.FillPolygon(brshOn, pntRight);
            }
            else
            {
                g.DrawPolygon(penTri, pntRight);
                g.FillPolygon(brshTri, pntRight);
            }
        }

        // Logo drawing on PictureBox area
        private void picboxLogo_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Nothing is drawn until a file has loaded; parts of recPic outside the box are
            // clipped.
            if (imgLogo != null) g.DrawImage(imgLogo, recPic);
        }
                
        //
        // Logo Fit Option 
        //
        // Logo Fit In Selected Area (recPic)
        private void radioStretch_Click(object sender, EventArgs e)
        {
            nmricScale.Enabled = false;
            imgFitMode = ImageFitMode.StretchToFit;

            // Resets any nudge, because the stretch rectangle always starts at the box origin.
            recPic.X = recPic.Y = 0;
            recPic.Width = picboxLogo.ClientRectangle.Width;
            recPic.Height = picboxLogo.ClientRectangle.Height;
            
            lblConfirmation.Text = "";
            picboxLogo.Invalidate();
        }
        private void radioScaleSize_Click(object sender, EventArgs e)
        {
            nmricScale.Enabled = true;

            // Origin is reset even without a loaded image; the size is set only once bmpLogo
            // exists, since it is derived from the bitmap.
            recPic.X = recPic.Y = 0;
            lblConfirmation.Text = "";

            imgFitMode = ImageFitMode.ScaleToSize;
            if (bmpLogo != null)
            {
                recPic.Width = (int)(nmricScale.Value * bmpLogo.Width / 100); 
                recPic.Height = (int)(nmricScale.Value * bmpLogo.Height / 100);
                picboxLogo.Invalidate();
            }
        }
        private void nmricScale_ValueChanged(object sender, EventArgs e)
        {
            if (bmpLogo != null)
            {
                // Same percentage rule as loading: at 200, the designer's maximum, a 100x50 image
                // gets a 200x100 rectangle at the current X/Y.
                recPic.Width = (int)(nmricScale.Value * bmpLogo.Width / 100);
                recPic.Height = (int)(nmricScale.Value * bmpLogo.Height / 100);
                lblConfirmation.Text = "";
                picboxLogo.Invalidate();
            }
        }
        //
        // Confirm drawing, save the Logo as "CustomerLogo.jpeg" in the folder of the executable
        //
        private void bttnConfirm_Click(object sender, EventArgs e)
        {
            // Get "CustomerLogo.jpeg" pathname
            string path = Assembly.GetExecutingAssembly().Location;
            // The JPEG goes next to the executing assembly, so that folder must be writable. The
            // platform's directory separator is taken as the path separator.
            int i = path.LastIndexOf(Path.DirectorySeparatorChar);
   
            // The executing assembly's full path is cut at its last separator and the file name
            // appended, which gives its folder plus CustomerLogo.jpeg.
            path = path.Substring(0, i) + Path.DirectorySeparatorChar + "CustomerLogo.jpeg";

            // Skip if Logo file has not been selected
            if (strSrcFileName == null || strSrcFileName == "")
            {
                return;
            }
            
            // Image file name must be different from logo jpeg file name
            strSrcFileName = strSrcFileName.ToLower();
            // The lowered name is stored back into strSrcFileName. The comparison ignores case,
            // and it matters because bmpLogo keeps its source file open, so the JPEG cannot be
            // written over the image being shown.
            if (strSrcFileName == path.ToLower())
            {
                lblConfirmation.BackColor = Color.Yellow;
                lblConfirmation.Text = "Change source file name first!";
                return;   
            }


            // Save drawn image as Logo file
            Bitmap bmpToSave;
            Rectangle rectToSave;
            
            // The capture has the picture box's client size, not the image's size, so any area
            // outside recPic is saved as the box background.
            bmpToSave = new Bitmap(picboxLogo.ClientRectangle.Width, picboxLogo.ClientRectangle.Height);
            rectToSave = new Rectangle(0, 0, picboxLogo.ClientRectangle.Size.Width, picboxLogo.ClientRectangle.Size.Height);

            // DrawToBitmap renders the box with its Paint handler, so the saved JPEG matches what
            // is currently displayed.
            picboxLogo.DrawToBitmap(bmpToSave, rectToSave);            
            bmpToSave.Save(path, ImageFormat.Jpeg);
            bmpToSave.Dispose();

            // Restores the normal background in case an earlier warning turned it yellow.
            lblConfirmation.BackColor = colorSysBack;
            lblConfirmation.Text = "The image is saved as Logo";
        }
        private void radioKeepRatio_Click(object sender, EventArgs e)
        {
            imgFitMode = ImageFitMode.KeppAspectRatioToFit;

            lblConfirmation.Text = "";

            //  The image is not selected, just return
            if (imgLogo == null) return;
            // Recentres and refits the image from scratch, which discards any nudge.
            KeepAspectRatioToFit(imgLogo);
            picboxLogo.Invalidate();
        }
        /// <summary>
        /// The parameter hides the imgLogo field; only recPic is written, always to the largest
        /// rectangle with the image's aspect ratio that fits the box, centred on the other axis.
        /// </summary>
        private void KeepAspectRatioToFit(Image imgLogo)
        {
            // Aspect ratios are compared by cross-multiplying, with no division. In a 925x150 box
            // a 400x200 image gives 60000 < 185000, so it is relatively taller: height 150, width
            // 150*400/200 = 300, X = (925-300)/2 = 312.
            if (imgLogo.Width * picboxLogo.ClientRectangle.Height < imgLogo.Height * picboxLogo.ClientRectangle.Width)
            {
                recPic.Height = picboxLogo.ClientRectangle.Height;
                recPic.Width = picboxLogo.ClientRectangle.Height * imgLogo.Width / imgLogo.Height;
                recPic.X = (picboxLogo.ClientRectangle.Width - recPic.Width) / 2;
                recPic.Y = 0;
            }
            else if (imgLogo.Width * picboxLogo.ClientRectangle.Height > imgLogo.Height * picboxLogo.ClientRectangle.Width)
            {
                recPic.Width = picboxLogo.ClientRectangle.Width;
                // Wider case: a 2000x100 image in a 925x150 box gives width 925, height
                // 925*100/2000 = 46 after integer truncation, and Y = (150-46)/2 = 52.
                recPic.Height = picboxLogo.ClientRectangle.Width * imgLogo.Height / imgLogo.Width;
                recPic.X = 0;
                recPic.Y = (picboxLogo.ClientRectangle.Height - recPic.Height) / 2;
            }
            else
            {
                recPic.Width = picboxLogo.ClientRectangle.Width;
                recPic.Height = picboxLogo.ClientRectangle.Height;
                recPic.X = 0;
                recPic.Y = 0;
            }
        }
        //
        // Draw border of Logo area
        // 
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            // The frame sits one pixel outside the box; for a box at (21,23) sized 925x150 it runs
            // from (20,22) to (946,173).
            g.DrawRectangle(penTri, picboxLogo.Location.X - 1, picboxLogo.Location.Y - 1, picboxLogo.Size.Width + 1, picboxLogo.Size.Height + 1);
        }

        //
        // Area Location Shift Buttons (Triangle navigation buttons)
        //
        private void pnlLeft_MouseDown(object sender, MouseEventArgs e)
        {
            bLMouseDown = true;
            bRMouseDown = bUMouseDown = bDMouseDown = false;

            // One nudge happens immediately, so a quick click still moves the logo 2 pixels even
            // if the timer never ticks; this adds 2 to X, which shifts the drawn logo right.
            recPic.X += 2;
            picboxLogo.Invalidate();
            // The timer keeps repeating the same step until pnlBttn_MouseUp stops it.
            MoveTimer.Start();
        }

        private void pnlRight_MouseDown(object sender, MouseEventArgs e)
        {
            bRMouseDown = true;
            bLMouseDown = bUMouseDown = bDMouseDown = false;

            recPic.X -= 2;
            picboxLogo.Invalidate();
            MoveTimer.Start();
        }

        private void pnlUp_MouseDown(object sender, MouseEventArgs e)
        {
            bUMouseDown = true;
            bLMouseDown = bRMouseDown = bDMouseDown = false;

            recPic.Y += 2;
            picboxLogo.Invalidate();
            MoveTimer.Start();
        }

        private void pnlDown_MouseDown(object sender, MouseEventArgs e)
        {
            bDMouseDown = true;
            bLMouseDown = bRMouseDown = bUMouseDown = false;

            recPic.Y -= 2;
            picboxLogo.Invalidate();
            MoveTimer.Start();
        }

        private void pnlBttn_MouseUp(object sender, MouseEventArgs e)
        {
            // Shared MouseUp handler for all four triangle panels; clearing every flag makes any
            // tick still queued a no-op.
            bLMouseDown = bRMouseDown = bUMouseDown = bDMouseDown = false;
            MoveTimer.Stop();
        }

        private void MoveTimer_Tick(object sender, EventArgs e)
        {
            // At most one branch applies, because each MouseDown leaves only its own flag set;
            // with none set it returns without repainting.
            if (bLMouseDown) recPic.X += 2;
            else if (bRMouseDown) recPic.X -= 2;
            else if (bUMouseDown) recPic.Y += 2;
            else if (bDMouseDown) recPic.Y -= 2;
            else return;

            picboxLogo.Invalidate();
        }
        
        // 
        // Close Logo Select Dialogue Box
        //
        private void bttnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //
        // Triangle Mouse Positon Hit Test
        //
        // Triangle Up button
        private void pnlUp_MouseLeave(object sender, EventArgs e)
        {
            // Clears hover so the triangle returns to its normal colour once the mouse leaves the
            // panel.
            bUp = false;
            pnlUp.Invalidate();
        }

        private void pnlUp_MouseMove(object sender, MouseEventArgs e)
        {
            // The point is tested against the two slanted edges, interpolated with integer
            // arithmetic, and the vertical span from apex to base. For a 36x36 panel this reduces
            // to 36-y <= x <= y with 18 <= y <= 36; for example (18,27) gives 9 <= 18 <= 27, so it
            // is inside.
            if (e.X >= pntUp[0].X + (pntUp[1].X - pntUp[0].X) * (pntUp[0].Y - e.Y) / (pntUp[0].Y - pntUp[1].Y) &&
                e.X <= pntUp[1].X + (pntUp[2].X - pntUp[1].X) * (e.Y - pntUp[1].Y) / (pntUp[2].Y - pntUp[1].Y) &&
                e.Y >= pntUp[1].Y && e.Y <= pntUp[0].Y)
            {
                bUp = true;
            }
            else
            {
                bUp = false;
            }
            pnlUp.Invalidate();
        }
        // Triangle Down Button
        private void pnlDown_MouseLeave(object sender, EventArgs e)
        {
            bDown = false;
            pnlDown.Invalidate();
        }

        private void pnlDown_MouseMove(object sender, MouseEventArgs e)
        {
            // For a 36x36 panel this reduces to y <= x <= 36-y with 0 <= y <= 18; for example
            // (18,9) gives 9 <= 18 <= 27, so it is inside.
            if (e.X >= pntDown[0].X + (pntDown[2].X - pntDown[0].X) * (e.Y - pntDown[0].Y) / (pntDown[2].Y - pntDown[0].Y) &&
                e.X <= pntDown[2].X + (pntDown[1].X - pntDown[2].X) * (pntDown[2].Y - e.Y) / (pntDown[2].Y - pntDown[0].Y) &&
                e.Y >= pntDown[0].Y && e.Y <= pntDown[2].Y)
            {
                bDown = true;
            }
            else
            {
                bDown = false;
            }
            pnlDown.Invalidate();
        }
        // Triangle Left button
        private void pnlLeft_MouseLeave(object sender, EventArgs e)
        {
            bLeft = false;
            pnlLeft.Invalidate();
        }

        private void pnlLeft_MouseMove(object sender, MouseEventArgs e)
        {
            // The edges are solved for y because this triangle's apex points sideways. For a 36x36
            // panel the test is 36-x <= y <= x with 18 <= x <= 36; for example (27,18) is inside.
            if (e.Y >= pntLeft[0].Y - (pntLeft[0].Y - pntLeft[1].Y) * (e.X - pntLeft[0].X) / (pntLeft[1].X - pntLeft[0].X) &&
                e.Y <= pntLeft[0].Y + (pntLeft[2].Y - pntLeft[0].Y) * (e.X - pntLeft[0].X) / (pntLeft[2].X - pntLeft[0].X) &&
                e.X >= pntLeft[0].X && e.X <= pntLeft[2].X)
            {
                bLeft = true;
            }
            else
            {
                bLeft = false;
            }
            pnlLeft.Invalidate();
        }
        // Triangle Right button
        private void pnlRight_MouseLeave(object sender, EventArgs e)
        {
            bRight = false;
            pnlRight.Invalidate();
        }

        private void pnlRight_MouseMove(object sender, MouseEventArgs e)
        {
            // For a 36x36 panel this reduces to x <= y <= 36-x with 0 <= x <= 18; for example
            // (9,18) gives 9 <= 18 <= 27, so it is inside.
            if (e.Y >= pntRight[0].Y - (pntRight[0].Y - pntRight[1].Y) * (e.X - pntRight[0].X) / (pntRight[1].X - pntRight[0].X) &&
                e.Y <= pntRight[2].Y - (pntRight[2].Y - pntRight[1].Y) * (e.X - pntRight[2].X) / (pntRight[1].X - pntRight[2].X) &&
                e.X >= pntRight[0].X && e.X <= pntRight[1].X)
            {
                bRight = true;
            }
            else
            {
                bRight = false;
            }
            pnlRight.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds MoveTimer, which is created with it as its container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The loaded logo holds its source file until it is disposed
            if (disposing)
            {
                if (bmpLogo != null) bmpLogo.Dispose();
                // These brushes and pens are created in the constructor and are owned only by this
                // form.
                brshTri.Dispose(); brshOn.Dispose();
                penTri.Dispose(); penOn.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 925x150 picture box, four 36x36 triangle panels that share one
        /// MouseUp handler, a percentage box limited to 200, and every event wired to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picboxLogo = new System.Windows.Forms.PictureBox();
            this.bttnFinLogo = new System.Windows.Forms.Button();
            this.radioStretch = new System.Windows.Forms.RadioButton();
            this.bttnConfirm = new System.Windows.Forms.Button();
            this.grpLoadMode = new System.Windows.Forms.GroupBox();
            this.lblScale = new System.Windows.Forms.Label();
            this.radioKeepRatio = new System.Windows.Forms.RadioButton();
            this.radioScaleSize = new System.Windows.Forms.RadioButton();
            this.nmricScale = new System.Windows.Forms.NumericUpDown();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlUp = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlDown = new System.Windows.Forms.Panel();
            this.lblConfirmation = new System.Windows.Forms.Label();
            this.MoveTimer = new System.Windows.Forms.Timer(this.components);
            this.bttnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picboxLogo)).BeginInit();
            this.grpLoadMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmricScale)).BeginInit();
            this.SuspendLayout();
            // 
            // picboxLogo
            // 
            this.picboxLogo.Location = new System.Drawing.Point(21, 23);
            this.picboxLogo.Name = "picboxLogo";
            this.picboxLogo.Size = new System.Drawing.Size(925, 150);
            this.picboxLogo.TabIndex = 0;
            this.picboxLogo.TabStop = false;
            this.picboxLogo.Paint += new System.Windows.Forms.PaintEventHandler(this.picboxLogo_Paint);
            // 
            // bttnFinLogo
            // 
            this.bttnFinLogo.Location = new System.Drawing.Point(613, 227);
            this.bttnFinLogo.Name = "bttnFinLogo";
            this.bttnFinLogo.Size = new System.Drawing.Size(111, 33);
            this.bttnFinLogo.TabIndex = 1;
            this.bttnFinLogo.Text = "Find Logo";
            this.bttnFinLogo.UseVisualStyleBackColor = true;
            this.bttnFinLogo.Click += new System.EventHandler(this.bttnSelectLogo_Click);
            // 
            // radioStretch
            // 
            this.radioStretch.AutoSize = true;
            this.radioStretch.Location = new System.Drawing.Point(15, 67);
            this.radioStretch.Name = "radioStretch";
            this.radioStretch.Size = new System.Drawing.Size(89, 17);
            this.radioStretch.TabIndex = 2;
            this.radioStretch.TabStop = true;
            this.radioStretch.Text = "Stretch To Fit";
            this.radioStretch.UseVisualStyleBackColor = true;
            this.radioStretch.Click += new System.EventHandler(this.radioStretch_Click);
            // 
            // bttnConfirm
            // 
            this.bttnConfirm.Location = new System.Drawing.Point(613, 292);
            this.bttnConfirm.Name = "bttnConfirm";
            this.bttnConfirm.Size = new System.Drawing.Size(111, 33);
            this.bttnConfirm.TabIndex = 4;
            this.bttnConfirm.Text = "Confirm";
            this.bttnConfirm.UseVisualStyleBackColor = true;
            this.bttnConfirm.Click += new System.EventHandler(this.bttnConfirm_Click);
            // 
            // grpLoadMode
            // 
            this.grpLoadMode.Controls.Add(this.lblScale);
            this.grpLoadMode.Controls.Add(this.radioKeepRatio);
            this.grpLoadMode.Controls.Add(this.radioScaleSize);
            this.grpLoadMode.Controls.Add(this.nmricScale);
            this.grpLoadMode.Controls.Add(this.radioStretch);
            this.grpLoadMode.Location = new System.Drawing.Point(98, 214);
            this.grpLoadMode.Name = "grpLoadMode";
            this.grpLoadMode.Size = new System.Drawing.Size(213, 136);
            this.grpLoadMode.TabIndex = 5;
            this.grpLoadMode.TabStop = false;
            this.grpLoadMode.Text = "Load Mode";
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.Location = new System.Drawing.Point(181, 105);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(15, 13);
            this.lblScale.TabIndex = 13;
            this.lblScale.Text = "%";
            // 
            // radioKeepRatio
            // 
            this.radioKeepRatio.AutoSize = true;
            this.radioKeepRatio.Location = new System.Drawing.Point(15, 31);
            this.radioKeepRatio.Name = "radioKeepRatio";
            this.radioKeepRatio.Size = new System.Drawing.Size(108, 17);
            this.radioKeepRatio.TabIndex = 11;
            this.radioKeepRatio.TabStop = true;
            this.radioKeepRatio.Text = "Keep Ratio To Fit";
            this.radioKeepRatio.UseVisualStyleBackColor = true;
            this.radioKeepRatio.Click += new System.EventHandler(this.radioKeepRatio_Click);
            // 
            // radioScaleSize
            // 
            this.radioScaleSize.AutoSize = true;
            this.radioScaleSize.Location = new System.Drawing.Point(15, 103);
            this.radioScaleSize.Name = "radioScaleSize";
            this.radioScaleSize.Size = new System.Drawing.Size(91, 17);
            this.radioScaleSize.TabIndex = 10;
            this.radioScaleSize.TabStop = true;
            this.radioScaleSize.Text = "Scale To Size";
            this.radioScaleSize.UseVisualStyleBackColor = true;
            this.radioScaleSize.Click += new System.EventHandler(this.radioScaleSize_Click);
            // 
            // nmricScale
            // 
            this.nmricScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmricScale.Location = new System.Drawing.Point(123, 101);
            this.nmricScale.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nmricScale.Name = "nmricScale";
            this.nmricScale.Size = new System.Drawing.Size(52, 23);
            this.nmricScale.TabIndex = 11;
            this.nmricScale.ValueChanged += new System.EventHandler(this.nmricScale_ValueChanged);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Location = new System.Drawing.Point(410, 262);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(1);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(36, 36);
            this.pnlLeft.TabIndex = 6;
            this.pnlLeft.MouseLeave += new System.EventHandler(this.pnlLeft_MouseLeave);
            this.pnlLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLeft_Paint);
            this.pnlLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlLeft_MouseMove);
            this.pnlLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLeft_MouseDown);
            this.pnlLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBttn_MouseUp);
            // 
            // pnlUp
            // 
            this.pnlUp.Location = new System.Drawing.Point(446, 227);
            this.pnlUp.Margin = new System.Windows.Forms.Padding(1);
            this.pnlUp.Name = "pnlUp";
            this.pnlUp.Size = new System.Drawing.Size(36, 36);
            this.pnlUp.TabIndex = 7;
            this.pnlUp.MouseLeave += new System.EventHandler(this.pnlUp_MouseLeave);
            this.pnlUp.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlUp_Paint);
            this.pnlUp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlUp_MouseMove);
            this.pnlUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlUp_MouseDown);
            this.pnlUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBttn_MouseUp);
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(482, 262);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(1);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(36, 36);
            this.pnlRight.TabIndex = 8;
            this.pnlRight.MouseLeave += new System.EventHandler(this.pnlRight_MouseLeave);
            this.pnlRight.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlRight_Paint);
            this.pnlRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlRight_MouseMove);
            this.pnlRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlRight_MouseDown);
            this.pnlRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBttn_MouseUp);
            // 
            // pnlDown
            // 
            this.pnlDown.Location = new System.Drawing.Point(446, 298);
            this.pnlDown.Margin = new System.Windows.Forms.Padding(1);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.Size = new System.Drawing.Size(36, 36);
            this.pnlDown.TabIndex = 9;
            this.pnlDown.MouseLeave += new System.EventHandler(this.pnlDown_MouseLeave);
            this.pnlDown.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDown_Paint);
            this.pnlDown.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlDown_MouseMove);
            this.pnlDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlDown_MouseDown);
            this.pnlDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBttn_MouseUp);
            // 
            // lblConfirmation
            // 
            this.lblConfirmation.AutoSize = true;
            this.lblConfirmation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmation.Location = new System.Drawing.Point(610, 346);
            this.lblConfirmation.Name = "lblConfirmation";
            this.lblConfirmation.Size = new System.Drawing.Size(72, 17);
            this.lblConfirmation.TabIndex = 12;
            this.lblConfirmation.Text = "Confirmed";
            // 
            // MoveTimer
            // 
            this.MoveTimer.Interval = 200;
            this.MoveTimer.Tick += new System.EventHandler(this.MoveTimer_Tick);
            // 
            // bttnClose
            // 
            this.bttnClose.Location = new System.Drawing.Point(802, 291);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Size = new System.Drawing.Size(111, 33);
            this.bttnClose.TabIndex = 13;
            this.bttnClose.Text = "Close";
            this.bttnClose.UseVisualStyleBackColor = true;
            this.bttnClose.Click += new System.EventHandler(this.bttnClose_Click);
            // 
            // LogoSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(969, 412);
            this.Controls.Add(this.bttnClose);
            this.Controls.Add(this.lblConfirmation);
            this.Controls.Add(this.pnlDown);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlUp);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.grpLoadMode);
            this.Controls.Add(this.bttnConfirm);
            this.Controls.Add(this.bttnFinLogo);
            this.Controls.Add(this.picboxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LogoSel";
            this.Text = "IQholter Customer Logo Select";
            ((System.ComponentModel.ISupportInitialize)(this.picboxLogo)).EndInit();
            this.grpLoadMode.ResumeLayout(false);
            this.grpLoadMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmricScale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

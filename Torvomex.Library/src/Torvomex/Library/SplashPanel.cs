using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Torvomex.Library
{
    /* See the use of Assembly Version in
     * http://msdn.microsoft.com/en-us/library/system.reflection.assembly.version.aspx
     * 
     * For these, the constructor of the assembly (usually Form1.cs) calls under message
     * handling, depending upon the source..  This class is used where a utility, or a less user oriented
     * display is needed.
     * 
     * Calls in the splash screen display to determine which class to call in.. so that these
     * return strings ready for display.
     */

    public class SplashPanel : Form
    {
        private static String c_copyright = "©opyright 2013 Torvomex Ltd.  All Rights Reserved.";
        private static string c_ownerright = "©opyright 2008 Torvomex Ltd.  All Rights Reserved.";

        private System.ComponentModel.IContainer components;
        private PictureBox dspMagmahLogo;
        private PictureBox dspTorvomexLogo;
        private ProgressBar dspProgress;
        private Label dspCopyright;
        private Panel panel1;

        private int m_TotalStages;
        private int m_StageNow;

        private System.Timers.Timer m_VisualTimer;
        private long m_MaxDuration;
        private uint m_copyrightYear = 0;

        public SplashPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashPanel));
            this.dspProgress = new System.Windows.Forms.ProgressBar();
            this.dspTorvomexLogo = new System.Windows.Forms.PictureBox();
            this.dspMagmahLogo = new System.Windows.Forms.PictureBox();
            this.dspCopyright = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dspTorvomexLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dspMagmahLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dspProgress
            // 
            this.dspProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dspProgress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.dspProgress.Location = new System.Drawing.Point(16, 176);
            this.dspProgress.Name = "dspProgress";
            this.dspProgress.Size = new System.Drawing.Size(399, 23);
            this.dspProgress.TabIndex = 2;
            // 
            // dspTorvomexLogo
            // 
            this.dspTorvomexLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dspTorvomexLogo.Image = global::Torvomex.Library.Properties.Resources.torvomex;
            this.dspTorvomexLogo.Location = new System.Drawing.Point(3, 4);
            this.dspTorvomexLogo.Name = "dspTorvomexLogo";
            this.dspTorvomexLogo.Size = new System.Drawing.Size(194, 43);
            this.dspTorvomexLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dspTorvomexLogo.TabIndex = 1;
            this.dspTorvomexLogo.TabStop = false;
            // 
            // dspMagmahLogo
            // 
            this.dspMagmahLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dspMagmahLogo.Image = ((System.Drawing.Image)(resources.GetObject("dspMagmahLogo.Image")));
            this.dspMagmahLogo.Location = new System.Drawing.Point(16, 30);
            this.dspMagmahLogo.Name = "dspMagmahLogo";
            this.dspMagmahLogo.Size = new System.Drawing.Size(399, 149);
            this.dspMagmahLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dspMagmahLogo.TabIndex = 0;
            this.dspMagmahLogo.TabStop = false;
            // 
            // dspCopyright
            // 
            this.dspCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dspCopyright.AutoSize = true;
            this.dspCopyright.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dspCopyright.Location = new System.Drawing.Point(55, 206);
            this.dspCopyright.Name = "dspCopyright";
            this.dspCopyright.Size = new System.Drawing.Size(309, 15);
            this.dspCopyright.TabIndex = 3;
            this.dspCopyright.Text = "(c) Copyright 2016 Torvomex Ltd.  All Rights Reserved.";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.dspProgress);
            this.panel1.Controls.Add(this.dspTorvomexLogo);
            this.panel1.Controls.Add(this.dspMagmahLogo);
            this.panel1.Controls.Add(this.dspCopyright);
            this.panel1.Location = new System.Drawing.Point(5, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(435, 237);
            this.panel1.TabIndex = 4;
            // 
            // SplashPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(176)))), ((int)(((byte)(190)))));
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(443, 247);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashPanel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "(c) Copyright Torvomex Ltd. ";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SplashPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dspTorvomexLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dspMagmahLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #region ststus indicator and duration limiter

        /* Invoked when the form loads, but should execute as fast as possible.  Note that
         * the caller will be writing messages to show current status.
         */
        private void SplashPanel_Load(object sender, EventArgs e)
        {
            m_TotalStages = dspProgress.Maximum;
            m_StageNow = 0;

            dspProgress.Minimum = 0;
            dspProgress.Value = 0;
            dspProgress.Visible = false;
            dspCopyright.Text = GetCopyright(); 
            this.Refresh(); /* Explicitly tell ourself to update screen */
            this.Refresh();

            m_MaxDuration = 4000L;
            m_VisualTimer = new System.Timers.Timer();
            /* Timer hides the panel after a period of time; do not wait forever
             * at any given stage. */
            m_VisualTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnExpiry);
            m_VisualTimer.AutoReset = false;   /* Crucial -so we can control and restart */
            StartDurationTimer();
            TopMost = false;
        }

        public int TotalStages
        {
            get { return m_TotalStages; }
            set
            { m_TotalStages = value; dspProgress.Maximum = value; DrawProgress(); }
        }

        /* Setting the stage redraws the progress */
        public int StageNow
        {
            get { return m_StageNow; }
            set { m_StageNow = value; DrawProgress(); }
        }

        /* Advance to the next stage */
        public void NextStage()
        {
            m_StageNow++;
            DrawProgress();
        }

        [Description("Gets, sets the maximum duration for panel visibility, milliseconds.")]
        public long MaxDuration
        {
            get { return m_MaxDuration; }
            set { m_MaxDuration = value; StartDurationTimer(); }
        }

        public uint CopyrightYear
        {
            get { return m_copyrightYear; }
            set { m_copyrightYear = value; }
        }
        
        /*  We make sure that we have a valid value set, show the progress and
         * hide the panel once the last stage is reached.*/
        private void DrawProgress()
        {
            dspProgress.Value = Math.Min(m_TotalStages, Math.Max(0, m_StageNow));
            dspProgress.Visible = true;
            dspCopyright.Text = GetCopyright(); 
            dspProgress.Refresh();
            if (m_StageNow == m_TotalStages)
            {
                /* This means finish! */
                StopDurationTimer();
                HideSplashPanel();
            }
        }

        /* Use as thread safe delegate call */
        delegate void safeHide();

        /* Called when the internal timer times out, i.e. the maximum duration we wish
         * so stay here - unless we reach the end first... */
        private void OnExpiry(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    safeHide sh = new safeHide(HideSplashPanel);
                    this.Invoke(sh);
                }
                else
                {
                    HideSplashPanel();
                }
            }
            catch
            { }
        }

        /* This is what the safe timer calls back to .. to do the usual Control tasks */
        private void HideSplashPanel()
        {
            this.Hide();
        }

        /* Having stopped if was running, reset interval to desired, restart */
        private void StartDurationTimer()
        {
            if (m_VisualTimer != null)
            {
                m_VisualTimer.Enabled = false;
                m_VisualTimer.Interval = m_MaxDuration;
                m_VisualTimer.Enabled = true;
            }
        }

        /* Stop hiding the splash panel after the specified elapsed duration */
        private void StopDurationTimer()
        {
            m_VisualTimer.Enabled = false;
        }

        #endregion

        /* Used by Draw Progress, to update the date of the copyright */
        private string GetCopyright()
        {
            if (m_copyrightYear == 0)
            {
                m_copyrightYear = (uint)DateTime.Now.Year;
            }

            return "(c) Copyright " + m_copyrightYear.ToString() +
                " Torvomex Ltd.  All Rights Reserved.";
        }
    }
}

namespace App
{
    partial class GradientEditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GradientEditorForm));
            this.gradUD_Period = new ImageTile();
            this.toggle_OptionA = new ToggleCheck();
            this.toggle_OptionB = new ToggleCheck();
            this.comboBox_GradMethod = new System.Windows.Forms.ComboBox();
            this.comboBox_Mode = new System.Windows.Forms.ComboBox();
            this.toggle_OptionC = new ToggleCheck();
            this.comboBox_SpecialFunction = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // gradUD_Period
            // 
            this.gradUD_Period.AllowEdit = ResourceLookup.GetFlag(5488) != 0;
            this.gradUD_Period.BackColor = System.Drawing.SystemColors.Control;
            this.gradUD_Period.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(5492);
            this.gradUD_Period.CaptionWidth = ResourceLookup.GetFlag(5496);
            this.gradUD_Period.ControlCaption = "";
            this.gradUD_Period.ControlColour = System.Drawing.Color.White;
            this.gradUD_Period.HighlightColour = System.Drawing.Color.FromArgb(ResourceLookup.GetFlag(5500), ResourceLookup.GetFlag(5504), ResourceLookup.GetFlag(5508));
            this.gradUD_Period.Location = new System.Drawing.Point(ResourceLookup.GetFlag(5512), ResourceLookup.GetFlag(5516));
            this.gradUD_Period.Name = StringTable.GetString(1676);
            this.gradUD_Period.Resolution = ResourceLookup.GetDouble(5520);
            this.gradUD_Period.ScaleAlignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(5528);
            this.gradUD_Period.ShowScale = ResourceLookup.GetFlag(5532) != 0;
            this.gradUD_Period.Size = new System.Drawing.Size(ResourceLookup.GetFlag(5536), ResourceLookup.GetFlag(5540));
            this.gradUD_Period.TabIndex = ResourceLookup.GetFlag(5544);
            this.gradUD_Period.Units = StringTable.GetString(233);
            this.gradUD_Period.UnitsColour = System.Drawing.Color.White;
            this.gradUD_Period.UseLimits = ResourceLookup.GetFlag(5548) != 0;
            this.gradUD_Period.Value = ResourceLookup.GetDouble(5552);
            this.gradUD_Period.ValueText = StringTable.GetString(240);
            this.gradUD_Period.ValueChanged += new System.EventHandler(this.gradUD_Period_ValueChanged);
            // 
            // toggle_OptionA
            // 
            this.toggle_OptionA.BackColor = System.Drawing.Color.Transparent;
            this.toggle_OptionA.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.GetString(1751));
            this.toggle_OptionA.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(5560);
            this.toggle_OptionA.Checked = ResourceLookup.GetFlag(5564) != 0;
            this.toggle_OptionA.Font = new System.Drawing.Font(StringTable.GetString(504), ResourceLookup.GetSingle(5568), (System.Drawing.FontStyle)ResourceLookup.GetFlag(5572), (System.Drawing.GraphicsUnit)ResourceLookup.GetFlag(5576), (byte)ResourceLookup.GetFlag(5580));
            this.toggle_OptionA.ForeColor = System.Drawing.Color.White;
            this.toggle_OptionA.IndicatorImage = null;
            this.toggle_OptionA.Location = new System.Drawing.Point(ResourceLookup.GetFlag(5584), ResourceLookup.GetFlag(5588));
            this.toggle_OptionA.Name = StringTable.GetString(1824);
            this.toggle_OptionA.Size = new System.Drawing.Size(ResourceLookup.GetFlag(5592), ResourceLookup.GetFlag(5596));
            this.toggle_OptionA.TabIndex = ResourceLookup.GetFlag(5600);
            this.toggle_OptionA.Text = StringTable.GetString(562);
            this.toggle_OptionA.Click += new System.EventHandler(this.toggle_OptionA_Click);
            // 
            // toggle_OptionB
            // 
            this.toggle_OptionB.BackColor = System.Drawing.Color.Transparent;
            this.toggle_OptionB.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.GetString(1865));
            this.toggle_OptionB.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(5604);
            this.toggle_OptionB.Checked = ResourceLookup.GetFlag(5608) != 0;
            this.toggle_OptionB.Font = new System.Drawing.Font(StringTable.GetString(504), ResourceLookup.GetSingle(5612), (System.Drawing.FontStyle)ResourceLookup.GetFlag(5616), (System.Drawing.GraphicsUnit)ResourceLookup.GetFlag(5620), (byte)ResourceLookup.GetFlag(5624));
            this.toggle_OptionB.ForeColor = System.Drawing.Color.White;
            this.toggle_OptionB.IndicatorImage = null;
            this.toggle_OptionB.Location = new System.Drawing.Point(ResourceLookup.GetFlag(5628), ResourceLookup.GetFlag(5632));
            this.toggle_OptionB.Name = StringTable.GetString(1944);
            this.toggle_OptionB.Size = new System.Drawing.Size(ResourceLookup.GetFlag(5636), ResourceLookup.GetFlag(5640));
            this.toggle_OptionB.TabIndex = ResourceLookup.GetFlag(5644);
            this.toggle_OptionB.Text = StringTable.GetString(562);
            this.toggle_OptionB.Click += new System.EventHandler(this.toggle_OptionB_Click);
            // 
            // comboBox_GradMethod
            // 
            this.comboBox_GradMethod.Font = new System.Drawing.Font(StringTable.GetString(2197), ResourceLookup.GetSingle(5648), (System.Drawing.FontStyle)ResourceLookup.GetFlag(5652), (System.Drawing.GraphicsUnit)ResourceLookup.GetFlag(5656), (byte)ResourceLookup.GetFlag(5660));
            this.comboBox_GradMethod.FormattingEnabled = ResourceLookup.GetFlag(5664) != 0;
            this.comboBox_GradMethod.Location = new System.Drawing.Point(ResourceLookup.GetFlag(5668), ResourceLookup.GetFlag(5672));
            this.comboBox_GradMethod.Name = StringTable.GetString(4962);
            this.comboBox_GradMethod.Size = new System.Drawing.Size(ResourceLookup.GetFlag(5676), ResourceLookup.GetFlag(5680));
            this.comboBox_GradMethod.TabIndex = ResourceLookup.GetFlag(5684);
            this.comboBox_GradMethod.SelectedIndexChanged += new System.EventHandler(this.comboBox_GradMethod_SelectedIndexChanged);
            // 
            // comboBox_Mode
            // 
            this.comboBox_Mode.Font = new System.Drawing.Font(StringTable.GetString(2197), ResourceLookup.GetSingle(5688), (System.Drawing.FontStyle)ResourceLookup.GetFlag(5692), (System.Drawing.GraphicsUnit)ResourceLookup.GetFlag(5696), (byte)ResourceLookup.GetFlag(5700));
            this.comboBox_Mode.FormattingEnabled = ResourceLookup.GetFlag(5704) != 0;
            this.comboBox_Mode.Location = new System.Drawing.Point(ResourceLookup.GetFlag(5708), ResourceLookup.GetFlag(5712));
            this.comboBox_Mode.Name = StringTable.GetString(4995);
            this.comboBox_Mode.Size = new System.Drawing.Size(ResourceLookup.GetFlag(5716), ResourceLookup.GetFlag(5720));
            this.comboBox_Mode.TabIndex = ResourceLookup.GetFlag(5724);
            this.comboBox_Mode.SelectedIndexChanged += new System.EventHandler(this.comboBox_Mode_SelectedIndexChanged);
            // 
            // toggle_OptionC
            // 
            this.toggle_OptionC.BackColor = System.Drawing.Color.Transparent;
            this.toggle_OptionC.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.GetString(773));
            this.toggle_OptionC.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(5728);
            this.toggle_OptionC.Checked = ResourceLookup.GetFlag(5732) != 0;
            this.toggle_OptionC.Font = new System.Drawing.Font(StringTable.GetString(504), ResourceLookup.GetSingle(5736), (System.Drawing.FontStyle)ResourceLookup.GetFlag(5740), (System.Drawing.GraphicsUnit)ResourceLookup.GetFlag(5744), (byte)ResourceLookup.GetFlag(5748));
            this.toggle_OptionC.ForeColor = System.Drawing.Color.White;
            this.toggle_OptionC.IndicatorImage = null;
            this.toggle_OptionC.Location = new System.Drawing.Point(ResourceLookup.GetFlag(5752), ResourceLookup.GetFlag(5756));
            this.toggle_OptionC.Name = StringTable.GetString(840);
            this.toggle_OptionC.Size = new System.Drawing.Size(ResourceLookup.GetFlag(5760), ResourceLookup.GetFlag(5764));
            this.toggle_OptionC.TabIndex = ResourceLookup.GetFlag(5768);
            this.toggle_OptionC.Text = StringTable.GetString(1329);
            this.toggle_OptionC.Click += new System.EventHandler(this.toggle_OptionC_Click);
            // 
            // comboBox_SpecialFunction
            // 
            this.comboBox_SpecialFunction.Font = new System.Drawing.Font(StringTable.GetString(2197), ResourceLookup.GetSingle(5772), (System.Drawing.FontStyle)ResourceLookup.GetFlag(5776), (System.Drawing.GraphicsUnit)ResourceLookup.GetFlag(5780), (byte)ResourceLookup.GetFlag(5784));
            this.comboBox_SpecialFunction.FormattingEnabled = ResourceLookup.GetFlag(5788) != 0;
            this.comboBox_SpecialFunction.Location = new System.Drawing.Point(ResourceLookup.GetFlag(5792), ResourceLookup.GetFlag(5796));
            this.comboBox_SpecialFunction.Name = StringTable.GetString(5024);
            this.comboBox_SpecialFunction.Size = new System.Drawing.Size(ResourceLookup.GetFlag(5800), ResourceLookup.GetFlag(5804));
            this.comboBox_SpecialFunction.TabIndex = ResourceLookup.GetFlag(5808);
            this.comboBox_SpecialFunction.SelectedIndexChanged += new System.EventHandler(this.comboBox_SpecialFunction_SelectedIndexChanged);
            // 
            // GradientEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceLookup.GetSingle(5812), ResourceLookup.GetSingle(5816));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ResourceLookup.GetFlag(5820);
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.comboBox_SpecialFunction);
            this.Controls.Add(this.toggle_OptionC);
            this.Controls.Add(this.comboBox_Mode);
            this.Controls.Add(this.comboBox_GradMethod);
            this.Controls.Add(this.toggle_OptionB);
            this.Controls.Add(this.toggle_OptionA);
            this.Controls.Add(this.gradUD_Period);
            this.Name = StringTable.GetString(5083);
            this.Size = new System.Drawing.Size(ResourceLookup.GetFlag(5824), ResourceLookup.GetFlag(5828));
            this.ResumeLayout(ResourceLookup.GetFlag(5832) != 0);

        }

        #endregion

        private ImageTile gradUD_Period;
        private ToggleCheck toggle_OptionA;
        private ToggleCheck toggle_OptionB;
        private System.Windows.Forms.ComboBox comboBox_GradMethod;
        private System.Windows.Forms.ComboBox comboBox_Mode;
        private ToggleCheck toggle_OptionC;
        private System.Windows.Forms.ComboBox comboBox_SpecialFunction;
    }
}

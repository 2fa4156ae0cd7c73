#region Using directives

using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.ComponentModel;

#endregion

namespace App
{
    public sealed class SettingsForm : BaseForm2
    {
        private WorkflowRunner model;
        private System.ComponentModel.IContainer components;
        private ImageTile startTile;
        private ImageTile endTile;
        private ImageTile durationTile;
        private ImageTile averageGauge;
        private ImageTile rangeTile;
        private ImageTile deviationTile;
        private ImageTile endLevelTile;
        private ImageTile startLevelTile;
        private System.Windows.Forms.Label contentLabel;

        public SettingsForm()
        {
            this.InitializeComponent();

            this.DoubleBuffered = ResourceLookup.GetFlag(6644) != 0;
            this.Load += new EventHandler(this.SettingsForm_Load);
            
            this.startTile.DisplayName
                = Converter2.Translate(StringTable.GetString(5687));
            this.startTile.ValueChanged += new EventHandler(this.ApplyValues);
            this.startTile.ValueEditable
                = ResourceLookup.GetFlag(6648) != 0;
            this.startTile.UnitText
                = "";
            this.startTile.DecimalPlaces
                = ResourceLookup.GetFlag(6652);
            
            this.endTile.DisplayName
                = Converter2.Translate(StringTable.GetString(5726));
            this.endTile.ValueChanged += new EventHandler(this.ApplyValues);
            this.endTile.ValueEditable
                = ResourceLookup.GetFlag(6656) != 0;
            this.endTile.DecimalPlaces
                = ResourceLookup.GetFlag(6660);
            
            this.durationTile.DisplayName
                = Converter2.Translate(StringTable.GetString(4795));
            this.durationTile.ValueChanged += new EventHandler(this.ApplyValues);
            this.durationTile.ValueEditable
                = ResourceLookup.GetFlag(6664) != 0;
            this.durationTile.DecimalPlaces
                = ResourceLookup.GetFlag(6668);
            
            this.averageGauge.DisplayName
                = Converter2.Translate(StringTable.GetString(5773));
            this.averageGauge.ValueChanged += new EventHandler(this.ApplyValues);
            this.averageGauge.ValueEditable
                = ResourceLookup.GetFlag(6672) != 0;
            this.averageGauge.DecimalPlaces
                = ResourceLookup.GetFlag(6676);
            
            this.rangeTile.DisplayName
                = Converter2.Translate(StringTable.GetString(5822));
            this.rangeTile.ValueChanged += new EventHandler(this.ApplyValues);
            this.rangeTile.ValueEditable
                = ResourceLookup.GetFlag(6680) != 0;
            this.rangeTile.DecimalPlaces
                = ResourceLookup.GetFlag(6684);
            
            this.startLevelTile.DisplayName
                = Converter2.Translate(StringTable.GetString(5859));
            this.startLevelTile.ValueChanged += new EventHandler(this.ApplyValues);
            this.startLevelTile.ValueEditable
                = ResourceLookup.GetFlag(6688) != 0;
            this.startLevelTile.UnitText
                = "";
            this.startLevelTile.DecimalPlaces
                = ResourceLookup.GetFlag(6692);

            this.endLevelTile.DisplayName
                = Converter2.Translate(StringTable.GetString(5898));
            this.endLevelTile.ValueChanged += new EventHandler(this.ApplyValues);
            this.endLevelTile.ValueEditable
                = ResourceLookup.GetFlag(6696) != 0;
            this.endLevelTile.DecimalPlaces
                = ResourceLookup.GetFlag(6700);
            
            this.deviationTile.DisplayName
                = Converter2.Translate(StringTable.GetString(3901));
            this.deviationTile.ValueChanged += new EventHandler(this.ApplyValues);
            this.deviationTile.ValueEditable
                = ResourceLookup.GetFlag(6704) != 0;
            this.deviationTile.DecimalPlaces
                = ResourceLookup.GetFlag(6708);
        }

        private void SettingsForm_Load(object d, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            this.durationTile.ImageAlign
                = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5872);
            this.averageGauge.ImageAlign
                = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5876);

            if (this.model.Options.IsExtended)
            {
                this.contentLabel.Text = 
                    Converter2.Translate(StringTable.GetString(5243));

                this.startTile.ImageAlign
                    = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5880);
                this.startLevelTile.ImageAlign
                    = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5884);
                this.endTile.ImageAlign
                    = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5888);
                this.endLevelTile.ImageAlign
                    = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5892);
            }
            else
            {
                this.contentLabel.Text = 
                    Converter2.Translate(StringTable.GetString(5280));

                this.startTile.ImageAlign
                    = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5896);
                this.startLevelTile.ImageAlign
                    = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5900);
                this.endTile.ImageAlign
                    = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5904);
                this.endLevelTile.ImageAlign
                    = (ImageTile.ImageAlignment) ResourceLookup.GetFlag(5908);
            }
            this.RefreshView();
        }

        public override void BindDataSource(object d)
        {
            this.model = d as WorkflowRunner;

            this.startTile.ValueText
                = this.model.StartValue.ToString();
            this.startLevelTile.ValueText
                = this.model.StartLevel.ToString();
            this.endTile.ValueText
                = this.model.EndValue.ToString();
            this.endLevelTile.ValueText
                = this.model.EndLevel.ToString();
            this.durationTile.ValueText
                = this.model.Duration.ToString();
            this.averageGauge.ValueText
                = this.model.Average.ToString();
            this.rangeTile.ValueText
                = this.model.Limits.Range.Lower.ToString();
            this.deviationTile.ValueText
                = this.model.Deviation.ToString();
        }

        private void ApplyValues(object d, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            var startValue = this.startTile.Value;
            this.model.StartValue =
                new CacheKey(startValue, (CacheKey.BindingMode)ResourceLookup.GetFlag(5912));
            var endValue = this.endTile.Value;
            this.model.EndValue =
                new CacheKey(endValue, (CacheKey.BindingMode)ResourceLookup.GetFlag(5916));
            var startLevel = this.startLevelTile.Value;
            this.model.StartLevel =
                new DecimalBinding(startLevel, (DecimalBinding.DecimalStyle)ResourceLookup.GetFlag(5920));
            var endLevel = this.endLevelTile.Value;
            this.model.EndLevel =
                new DecimalBinding(endLevel, (DecimalBinding.DecimalStyle)ResourceLookup.GetFlag(5924));
            this.model.Limits.Range
                = new ItemCache<Dimension>(
                    new Dimension(
                        this.rangeTile.Value,
                        ResourceLookup.GetDouble(5928),
                        (Dimension.ElementKind) ResourceLookup.GetFlag(5936)
                    ),
                    new Dimension(
                        ResourceLookup.GetDouble(5940),
                        ResourceLookup.GetDouble(5948),
                        (Dimension.ElementKind) ResourceLookup.GetFlag(5956)
                    )
                );
            var duration = this.durationTile.Value;
            this.model.Duration =
                new Label2(duration, (Label2.TokenKind)ResourceLookup.GetFlag(5960));
            var average = this.averageGauge.Value;
            this.model.Average =
                new ComparableValue(average, (ComparableValue.DateStyle)ResourceLookup.GetFlag(5964));
            var deviation = this.deviationTile.Value;
            this.model.Deviation =
                new ComparableValue(deviation, (ComparableValue.DateStyle)ResourceLookup.GetFlag(5968));
            AppState.IsModified
                = ResourceLookup.GetFlag(5972) != 0;
        }

        private void RefreshView()
        {
        }

        private void OnUpdated(EventArgs d)
        {
            if (DesignMode)
            {
                return;
            }

            this.RefreshView();
            AppState.IsModified
                = ResourceLookup.GetFlag(5976) != 0;
        }

        public override void RefreshLayout()
        {
            if (this.model is WorkflowRunner)
            {
                this.RefreshBindings(ResourceLookup.GetFlag(5980) != 0);
            }
        }

        private void RefreshBindings(bool d)
        {
           if (this.model is WorkflowRunner)
           {
               base.RefreshLayout();
           }
        }

        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.contentLabel = new System.Windows.Forms.Label();
            this.endLevelTile = new ImageTile();
            this.startLevelTile = new ImageTile();
            this.deviationTile = new ImageTile();
            this.rangeTile = new ImageTile();
            this.averageGauge = new ImageTile();
            this.durationTile = new ImageTile();
            this.endTile = new ImageTile();
            this.startTile = new ImageTile();
            this.SuspendLayout();
            // 
            // contentLabel
            // 
            this.contentLabel.AutoSize = ResourceLookup.GetFlag(5984) != 0;
            this.contentLabel.BackColor = System.Drawing.Color.Transparent;
            this.contentLabel.Font = new System.Drawing.Font(StringTable.GetString(5313), ResourceLookup.GetSingle(5988), (System.Drawing.FontStyle)ResourceLookup.GetFlag(5992), (System.Drawing.GraphicsUnit)ResourceLookup.GetFlag(5996), (byte)ResourceLookup.GetFlag(6000));
            this.contentLabel.ForeColor = System.Drawing.Color.White;
            this.contentLabel.Location = new System.Drawing.Point(ResourceLookup.GetFlag(6004), ResourceLookup.GetFlag(6008));
            this.contentLabel.MaximumSize = new System.Drawing.Size(ResourceLookup.GetFlag(6012), ResourceLookup.GetFlag(6016));
            this.contentLabel.Name = StringTable.GetString(5338);
            this.contentLabel.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6020), ResourceLookup.GetFlag(6024));
            this.contentLabel.TabIndex = ResourceLookup.GetFlag(6028);
            this.contentLabel.TextAlign = (System.Drawing.ContentAlignment)ResourceLookup.GetFlag(6032);
            // 
            // endLevelTile
            // 
            this.endLevelTile.AutoFit = ResourceLookup.GetFlag(6036) != 0;
            this.endLevelTile.BackColor = System.Drawing.Color.Transparent;
            this.endLevelTile.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6040);
            this.endLevelTile.DecimalPlaces = ResourceLookup.GetFlag(6044);
            this.endLevelTile.DisplayName = "";
            this.endLevelTile.DisplayNameColor = System.Drawing.Color.White;
            this.endLevelTile.FrameColor = System.Drawing.Color.FromArgb(ResourceLookup.GetFlag(6048), ResourceLookup.GetFlag(6052), ResourceLookup.GetFlag(6056));
            this.endLevelTile.Location = new System.Drawing.Point(ResourceLookup.GetFlag(6060), ResourceLookup.GetFlag(6064));
            this.endLevelTile.Name = StringTable.GetString(5391);
            this.endLevelTile.Resolution = ResourceLookup.GetDouble(6068);
            this.endLevelTile.ImageAlign = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(6076);
            this.endLevelTile.ShowValue = ResourceLookup.GetFlag(6080) != 0;
            this.endLevelTile.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6084), ResourceLookup.GetFlag(6088));
            this.endLevelTile.TabIndex = ResourceLookup.GetFlag(6092);
            this.endLevelTile.UnitText = StringTable.GetString(233);
            this.endLevelTile.UnitColor = System.Drawing.Color.White;
            this.endLevelTile.ValueEditable = ResourceLookup.GetFlag(6096) != 0;
            this.endLevelTile.Value = ResourceLookup.GetDouble(6100);
            this.endLevelTile.ValueText = StringTable.GetString(240);
            // 
            // startLevelTile
            // 
            this.startLevelTile.AutoFit = ResourceLookup.GetFlag(6108) != 0;
            this.startLevelTile.BackColor = System.Drawing.Color.Transparent;
            this.startLevelTile.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6112);
            this.startLevelTile.DecimalPlaces = ResourceLookup.GetFlag(6116);
            this.startLevelTile.DisplayName = "";
            this.startLevelTile.DisplayNameColor = System.Drawing.Color.White;
            this.startLevelTile.FrameColor = System.Drawing.Color.FromArgb(ResourceLookup.GetFlag(6120), ResourceLookup.GetFlag(6124), ResourceLookup.GetFlag(6128));
            this.startLevelTile.Location = new System.Drawing.Point(ResourceLookup.GetFlag(6132), ResourceLookup.GetFlag(6136));
            this.startLevelTile.Name = StringTable.GetString(5442);
            this.startLevelTile.Resolution = ResourceLookup.GetDouble(6140);
            this.startLevelTile.ImageAlign = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(6148);
            this.startLevelTile.ShowValue = ResourceLookup.GetFlag(6152) != 0;
            this.startLevelTile.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6156), ResourceLookup.GetFlag(6160));
            this.startLevelTile.TabIndex = ResourceLookup.GetFlag(6164);
            this.startLevelTile.UnitText = StringTable.GetString(233);
            this.startLevelTile.UnitColor = System.Drawing.Color.White;
            this.startLevelTile.ValueEditable = ResourceLookup.GetFlag(6168) != 0;
            this.startLevelTile.Value = ResourceLookup.GetDouble(6172);
            this.startLevelTile.ValueText = StringTable.GetString(240);
            // 
            // deviationTile
            // 
            this.deviationTile.AutoFit = ResourceLookup.GetFlag(6180) != 0;
            this.deviationTile.BackColor = System.Drawing.Color.Transparent;
            this.deviationTile.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6184);
            this.deviationTile.DecimalPlaces = ResourceLookup.GetFlag(6188);
            this.deviationTile.DisplayName = "";
            this.deviationTile.DisplayNameColor = System.Drawing.Color.White;
            this.deviationTile.FrameColor = System.Drawing.Color.FromArgb(ResourceLookup.GetFlag(6192), ResourceLookup.GetFlag(6196), ResourceLookup.GetFlag(6200));
            this.deviationTile.Location = new System.Drawing.Point(ResourceLookup.GetFlag(6204), ResourceLookup.GetFlag(6208));
            this.deviationTile.Name = StringTable.GetString(3238);
            this.deviationTile.Resolution = ResourceLookup.GetDouble(6212);
            this.deviationTile.ImageAlign = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(6220);
            this.deviationTile.ShowValue = ResourceLookup.GetFlag(6224) != 0;
            this.deviationTile.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6228), ResourceLookup.GetFlag(6232));
            this.deviationTile.TabIndex = ResourceLookup.GetFlag(6236);
            this.deviationTile.UnitText = StringTable.GetString(233);
            this.deviationTile.UnitColor = System.Drawing.Color.White;
            this.deviationTile.ValueEditable = ResourceLookup.GetFlag(6240) != 0;
            this.deviationTile.Value = ResourceLookup.GetDouble(6244);
            this.deviationTile.ValueText = StringTable.GetString(240);
            // 
            // rangeTile
            // 
            this.rangeTile.AutoFit = ResourceLookup.GetFlag(6252) != 0;
            this.rangeTile.BackColor = System.Drawing.Color.Transparent;
            this.rangeTile.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6256);
            this.rangeTile.DecimalPlaces = ResourceLookup.GetFlag(6260);
            this.rangeTile.DisplayName = "";
            this.rangeTile.DisplayNameColor = System.Drawing.Color.White;
            this.rangeTile.FrameColor = System.Drawing.Color.FromArgb(ResourceLookup.GetFlag(6264), ResourceLookup.GetFlag(6268), ResourceLookup.GetFlag(6272));
            this.rangeTile.Location = new System.Drawing.Point(ResourceLookup.GetFlag(6276), ResourceLookup.GetFlag(6280));
            this.rangeTile.Name = StringTable.GetString(5485);
            this.rangeTile.Resolution = ResourceLookup.GetDouble(6284);
            this.rangeTile.ImageAlign = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(6292);
            this.rangeTile.ShowValue = ResourceLookup.GetFlag(6296) != 0;
            this.rangeTile.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6300), ResourceLookup.GetFlag(6304));
            this.rangeTile.TabIndex = ResourceLookup.GetFlag(6308);
            this.rangeTile.UnitText = StringTable.GetString(233);
            this.rangeTile.UnitColor = System.Drawing.Color.White;
            this.rangeTile.ValueEditable = ResourceLookup.GetFlag(6312) != 0;
            this.rangeTile.Value = ResourceLookup.GetDouble(6316);
            this.rangeTile.ValueText = StringTable.GetString(240);
            // 
            // averageGauge
            // 
            this.averageGauge.AutoFit = ResourceLookup.GetFlag(6324) != 0;
            this.averageGauge.BackColor = System.Drawing.Color.Transparent;
            this.averageGauge.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6328);
            this.averageGauge.DecimalPlaces = ResourceLookup.GetFlag(6332);
            this.averageGauge.DisplayName = "";
            this.averageGauge.DisplayNameColor = System.Drawing.Color.White;
            this.averageGauge.FrameColor = System.Drawing.Color.FromArgb(ResourceLookup.GetFlag(6336), ResourceLookup.GetFlag(6340), ResourceLookup.GetFlag(6344));
            this.averageGauge.Location = new System.Drawing.Point(ResourceLookup.GetFlag(6348), ResourceLookup.GetFlag(6352));
            this.averageGauge.Name = StringTable.GetString(5526);
            this.averageGauge.Resolution = ResourceLookup.GetDouble(6356);
            this.averageGauge.ImageAlign = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(6364);
            this.averageGauge.ShowValue = ResourceLookup.GetFlag(6368) != 0;
            this.averageGauge.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6372), ResourceLookup.GetFlag(6376));
            this.averageGauge.TabIndex = ResourceLookup.GetFlag(6380);
            this.averageGauge.UnitText = StringTable.GetString(233);
            this.averageGauge.UnitColor = System.Drawing.Color.White;
            this.averageGauge.ValueEditable = ResourceLookup.GetFlag(6384) != 0;
            this.averageGauge.Value = ResourceLookup.GetDouble(6388);
            this.averageGauge.ValueText = StringTable.GetString(240);
            // 
            // durationTile
            // 
            this.durationTile.AutoFit = ResourceLookup.GetFlag(6396) != 0;
            this.durationTile.BackColor = System.Drawing.Color.Transparent;
            this.durationTile.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6400);
            this.durationTile.DecimalPlaces = ResourceLookup.GetFlag(6404);
            this.durationTile.DisplayName = "";
            this.durationTile.DisplayNameColor = System.Drawing.Color.White;
            this.durationTile.FrameColor = System.Drawing.Color.FromArgb(ResourceLookup.GetFlag(6408), ResourceLookup.GetFlag(6412), ResourceLookup.GetFlag(6416));
            this.durationTile.Location = new System.Drawing.Point(ResourceLookup.GetFlag(6420), ResourceLookup.GetFlag(6424));
            this.durationTile.Name = StringTable.GetString(5549);
            this.durationTile.Resolution = ResourceLookup.GetDouble(6428);
            this.durationTile.ImageAlign = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(6436);
            this.durationTile.ShowValue = ResourceLookup.GetFlag(6440) != 0;
            this.durationTile.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6444), ResourceLookup.GetFlag(6448));
            this.durationTile.TabIndex = ResourceLookup.GetFlag(6452);
            this.durationTile.UnitText = StringTable.GetString(233);
            this.durationTile.UnitColor = System.Drawing.Color.White;
            this.durationTile.ValueEditable = ResourceLookup.GetFlag(6456) != 0;
            this.durationTile.Value = ResourceLookup.GetDouble(6460);
            this.durationTile.ValueText = StringTable.GetString(240);
            // 
            // endTile
            // 
            this.endTile.AutoFit = ResourceLookup.GetFlag(6468) != 0;
            this.endTile.BackColor = System.Drawing.Color.Transparent;
            this.endTile.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6472);
            this.endTile.DecimalPlaces = ResourceLookup.GetFlag(6476);
            this.endTile.DisplayName = "";
            this.endTile.DisplayNameColor = System.Drawing.Color.White;
            this.endTile.FrameColor = System.Drawing.Color.FromArgb(ResourceLookup.GetFlag(6480), ResourceLookup.GetFlag(6484), ResourceLookup.GetFlag(6488));
            this.endTile.Location = new System.Drawing.Point(ResourceLookup.GetFlag(6492), ResourceLookup.GetFlag(6496));
            this.endTile.Name = StringTable.GetString(5572);
            this.endTile.Resolution = ResourceLookup.GetDouble(6500);
            this.endTile.ImageAlign = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(6508);
            this.endTile.ShowValue = ResourceLookup.GetFlag(6512) != 0;
            this.endTile.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6516), ResourceLookup.GetFlag(6520));
            this.endTile.TabIndex = ResourceLookup.GetFlag(6524);
            this.endTile.UnitText = StringTable.GetString(233);
            this.endTile.UnitColor = System.Drawing.Color.White;
            this.endTile.ValueEditable = ResourceLookup.GetFlag(6528) != 0;
            this.endTile.Value = ResourceLookup.GetDouble(6532);
            this.endTile.ValueText = StringTable.GetString(240);
            // 
            // startTile
            // 
            this.startTile.AutoFit = ResourceLookup.GetFlag(6540) != 0;
            this.startTile.BackColor = System.Drawing.Color.Transparent;
            this.startTile.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6544);
            this.startTile.DecimalPlaces = ResourceLookup.GetFlag(6548);
            this.startTile.DisplayName = "";
            this.startTile.DisplayNameColor = System.Drawing.Color.White;
            this.startTile.FrameColor = System.Drawing.Color.FromArgb(ResourceLookup.GetFlag(6552), ResourceLookup.GetFlag(6556), ResourceLookup.GetFlag(6560));
            this.startTile.Location = new System.Drawing.Point(ResourceLookup.GetFlag(6564), ResourceLookup.GetFlag(6568));
            this.startTile.Name = StringTable.GetString(5623);
            this.startTile.Resolution = ResourceLookup.GetDouble(6572);
            this.startTile.ImageAlign = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(6580);
            this.startTile.ShowValue = ResourceLookup.GetFlag(6584) != 0;
            this.startTile.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6588), ResourceLookup.GetFlag(6592));
            this.startTile.TabIndex = ResourceLookup.GetFlag(6596);
            this.startTile.UnitText = StringTable.GetString(233);
            this.startTile.UnitColor = System.Drawing.Color.White;
            this.startTile.ValueEditable = ResourceLookup.GetFlag(6600) != 0;
            this.startTile.Value = ResourceLookup.GetDouble(6604);
            this.startTile.ValueText = StringTable.GetString(240);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceLookup.GetSingle(6612), ResourceLookup.GetSingle(6616));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ResourceLookup.GetFlag(6620);
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6624);
            this.Controls.Add(this.contentLabel);
            this.Controls.Add(this.endLevelTile);
            this.Controls.Add(this.startLevelTile);
            this.Controls.Add(this.deviationTile);
            this.Controls.Add(this.rangeTile);
            this.Controls.Add(this.averageGauge);
            this.Controls.Add(this.durationTile);
            this.Controls.Add(this.endTile);
            this.Controls.Add(this.startTile);
            this.Margin = new System.Windows.Forms.Padding(ResourceLookup.GetFlag(6628));
            this.Name = StringTable.GetString(5666);
            this.Size = new System.Drawing.Size(ResourceLookup.GetFlag(6632), ResourceLookup.GetFlag(6636));
            this.AutoScroll = ResourceLookup.GetFlag(6640) != 0;
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * A sealed Windows Forms form derived from BaseForm that declares its panels, labels, picture
 * boxes and FieldBox controls and sets them up when it is constructed. The constructor first
 * stores one shared helper and two newly created ones. It then builds the designer controls and
 * sets the header text and image from string table entries. Next it registers the form with two
 * holders and finally runs InitializeControls, so that last step sees the header values and both
 * registrations already in place.
 */
namespace App
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    public sealed partial class CallbackHolder : BaseForm
    {
        // Fields
        private static int PaddingSmall;
        private CalibrationController sessionState;
        private static int MarginLeft;
        private static int MarginTop;
        private static int TextOffset;
        private static int IconSize;
        private static int RowSpacing;
        private static int ColumnSpacing;
        private static int CornerRadius;
        private static int BorderWidth;
        private static int ShadowOffset;
        private static int FadeDuration;
        /// <summary>
        /// Holds the object returned by ControlHost.GetInstance, while themeManager and
        /// layoutHelper are created anew for each form.
        /// </summary>
        private ControlHost configStore;
        private DataConnection themeManager;
        private PumpController layoutHelper;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Panel footerPanel;
        private System.Windows.Forms.Panel contentPanel;
        protected System.Windows.Forms.Label titleLabel;
        protected System.Windows.Forms.Label subtitleLabel;
        protected System.Windows.Forms.Label captionLabel;
        private System.Windows.Forms.RichTextBox descriptionBox;
        private System.Windows.Forms.PictureBox logoImage;
        private System.Windows.Forms.PictureBox iconImage;
        private System.Windows.Forms.PictureBox bannerImage;
        private FieldBox firstButton;
        private FieldBox secondButton;
        private FieldBox thirdButton;
        private FieldBox fourthButton;
        private FieldBox fifthButton;
        private FieldBox sixthButton;
        private FieldBox seventhButton;
        private FieldBox eighthButton;
        private FieldBox ninthButton;
        private FieldBox tenthButton;
        private FieldBox eleventhButton;
        private FieldBox twelfthButton;
        private System.Windows.Forms.Panel cardPanel;
        private FieldBox thirteenthButton;
        private FieldBox fourteenthButton;
        private FieldBox fifteenthButton;
        private FieldBox sixteenthButton;
        private System.Windows.Forms.PictureBox thumbnailImage;
        protected System.Windows.Forms.Label headingLabel;
        private System.Windows.Forms.PictureBox previewImage;
        private System.Windows.Forms.PictureBox closeIcon;
        private System.Windows.Forms.PictureBox menuIcon;
        private System.Windows.Forms.PictureBox helpIcon;
        protected System.Windows.Forms.Label hintLabel;
        protected System.Windows.Forms.Label noteLabel;
        protected System.Windows.Forms.Label footerLabel;
        protected System.Windows.Forms.Label versionLabel;
        protected System.Windows.Forms.Label statusLabel;
        protected System.Windows.Forms.Label errorLabel;
        protected System.Windows.Forms.Label warningLabel;
        protected System.Windows.Forms.Label infoLabel;
        protected System.Windows.Forms.Label detailLabel;

        // Methods
        public CallbackHolder()
        {
            // The helpers are assigned before InitializeComponent, so they are already set when
            // the designer code runs.
            this.configStore = ControlHost.GetInstance();
            this.themeManager = new DataConnection();
            this.layoutHelper = new PumpController();
            this.InitializeComponent();
            // Header text and image are both read by numeric id; the image entry is passed through
            // Converter2 before it is stored.
            this.headerText = StringTable.GetString(30205);
            this.headerImage = Converter2.Convert(StringTable.GetString(30228));
            // The second argument is true only when the flag looked up by id is nonzero.
            Holder130.Register(this, ResourceLookup.GetFlag(39496) != 0);
            // The EventHandler delegate is bound to this instance, so the holder keeps a reference
            // to the form through it.
            InstanceHolder0802.Register(this, new EventHandler(this.HandleHostEvent));
            this.InitializeControls();
        }
    }
}

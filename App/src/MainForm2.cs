using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm2 : BaseForm
	{
		private static int defaultPageSize;

		private static int maxPageCount;

		private static int retryLimit;

		private static int timeoutSeconds;

		private static int refreshInterval;

		private static int fadeDuration;

		private static int borderWidth;

		private static int paddingSize;

		private static int marginSize;

		private static int animationSpeed;

		private ControlWrapper binder;

		private ControlHost accessPolicy;

		private static bool auditLogged;

		private TestStep document;

		private Sheet recordList;

		private int lastVersion;

		private MainForm3 subForm;

		private ZoomController zoomController;

		private bool isFiltered;

		private bool isReady;

		private ChartPanel contextMenu;

		private bool isLocked;

		private bool isVisible;

		private bool isChecked;

		private string currentPath;

		private IContainer components;

		private Label titleLabel;

		private Label subtitleLabel;

		private Label statusLabel;

		private TextBox searchBox;

		private PictureBox logoBox;

		private FieldBox primaryGauge;

		private FieldBox nameBox;

		private HeaderLabel headerLeft;

		private HeaderLabel headerRight;

		private FieldBox startDateBox;

		private FieldBox endDateBox;

		private FieldBox selectionSource;

		private FieldBox amountBox;

		private FieldBox imageBinding;

		private Panel contentPanel;

		private ColumnView itemList;

		private FieldBox codeBox;

		private FieldBox previewBinding;

		private ButtonBar choices;

		private Panel sidePanel = new Panel();

		private Panel bottomPanel = new Panel();

		public static bool IsAuditLogged
		{
			get
			{
				return MainForm2.auditLogged;
			}
		}

		public static bool IsManualMode => MainForm2.IsAuditLogged;

		public static bool IsAutoApply => MainForm2.IsAuditLogged;

		public static bool IsLocked => MainForm2.IsAuditLogged;

		public bool Filtered
		{
			set
			{
				this.isFiltered = value;
			}
		}

		public MainForm2()
		{
			this.accessPolicy = ControlHost.Create();
			this.subForm = new MainForm3();
			this.zoomController = new ZoomController();
			// The stored default holds only until the Filtered setter is used.
			this.isFiltered = (ResourceLookup.GetFlag(66032) != 0);
			this.contextMenu = new ChartPanel();
			// The cast to DateStyle does not check the flag, so a value outside the enum passes
			// through as a number.
			this.currentPath = new ColorScheme(new ComparableValue(ResourceLookup.GetText(66036), (ComparableValue.DateStyle)ResourceLookup.GetFlag(66044)).Resolve()).Value.ToString();
			this.InitializeComponent();
			// Set after InitializeComponent, so these values win over any that it assigns.
			this.PageTitle = StringTable.GetString(30941);
			this.PageIcon = Converter2.Convert(StringTable.GetString(19423));
			Holder130.Apply(this, ResourceLookup.GetFlag(66048) != 0);
			InstanceHolder0802.Attach(this, new EventHandler(this.OnFormLoad));
			this.InitializeControls();
			// Each handler added to the shared AppState.Current keeps this form reachable from it,
			// and every constructed form adds its own set, so one event may call several forms.
			AppState.Current.SaveRequested += new Context.SaveHandler(this.ValidateAndSave);
			AppState.Current.PageAccessed += new Context.PageAccessHandler(this.LogPageAccess);
			AppState.Current.RecordSelected += new Context.RecordSelectedHandler(this.HandleRecordSelected);
			AppState.Current.ChangesCommitted += new Context.CommitHandler(this.CommitChanges);
			AppState.Current.FieldUpdated += new Context.FieldUpdateHandler(this.LogFieldUpdate);
			AppState.Current.DocumentEvent += new Context.DocumentEventHandler(this.ShowResult);
			// Categories are added before the items that name them; the two flags per entry come
			// from ids four apart and count as true when nonzero.
			this.contextMenu.AddCategory(StringTable.GetString(59045), BrushSet.Image, ResourceLookup.GetFlag(66052) != 0, ResourceLookup.GetFlag(66056) != 0);
			this.contextMenu.AddCategory(StringTable.GetString(56401), PenSet.Image, ResourceLookup.GetFlag(66060) != 0, ResourceLookup.GetFlag(66064) != 0);
			this.contextMenu.AddCategory(StringTable.GetString(59060), IconSet.Image, ResourceLookup.GetFlag(66068) != 0, ResourceLookup.GetFlag(66072) != 0);
			this.contextMenu.AddCategory(StringTable.GetString(54544), ToneSet.Image, ResourceLookup.GetFlag(66076) != 0, ResourceLookup.GetFlag(66080) != 0);
			// The first argument must equal a category name added above, and those four names come
			// from the same string ids 59045, 56401, 59060 and 54544.
			this.contextMenu.AddItem(StringTable.GetString(59060), StringTable.GetString(25146), FontSet.Image, ResourceLookup.GetFlag(66084) != 0, ResourceLookup.GetFlag(66088) != 0, new EventHandler(this.OnCloseClick));
			// This item uses its category name as its own label too, as does the entry for 54544
			// below.
			this.contextMenu.AddItem(StringTable.GetString(56401), StringTable.GetString(56401), PenSet.Image, ResourceLookup.GetFlag(66092) != 0, ResourceLookup.GetFlag(66096) != 0, new EventHandler(this.OnRedoClick));
			this.contextMenu.AddItem(StringTable.GetString(56401), StringTable.GetString(56439), LineSet.Image, ResourceLookup.GetFlag(66100) != 0, ResourceLookup.GetFlag(66104) != 0, new EventHandler(this.OnCopyClick));
			this.contextMenu.AddItem(StringTable.GetString(56401), StringTable.GetString(56490), PenSet.Image, ResourceLookup.GetFlag(66108) != 0, ResourceLookup.GetFlag(66112) != 0, new EventHandler(this.OnDeleteClick));
			this.contextMenu.AddItem(StringTable.GetString(56401), StringTable.GetString(56462), LineSet.Image, ResourceLookup.GetFlag(66116) != 0, ResourceLookup.GetFlag(66120) != 0, new EventHandler(this.OnPasteClick));
			this.contextMenu.AddItem(StringTable.GetString(59045), StringTable.GetString(56481), ShadeSet.Image, ResourceLookup.GetFlag(66124) != 0, ResourceLookup.GetFlag(66128) != 0, new EventHandler(this.OnCutClick));
			this.contextMenu.AddItem(StringTable.GetString(59045), StringTable.GetString(56418), GlowSet.Image, ResourceLookup.GetFlag(66132) != 0, ResourceLookup.GetFlag(66136) != 0, new EventHandler(this.OnNewItemClick));
			this.contextMenu.AddItem(StringTable.GetString(59045), StringTable.GetString(56425), TintSet.Image, ResourceLookup.GetFlag(66140) != 0, ResourceLookup.GetFlag(66144) != 0, new EventHandler(this.OnOpenClick));
			this.contextMenu.AddItem(StringTable.GetString(59045), StringTable.GetString(56432), EdgeSet.Image, ResourceLookup.GetFlag(66148) != 0, ResourceLookup.GetFlag(66152) != 0, new EventHandler(this.OnSaveClick));
			this.contextMenu.AddItem(StringTable.GetString(54544), StringTable.GetString(54544), ToneSet.Image, ResourceLookup.GetFlag(66156) != 0, ResourceLookup.GetFlag(66160) != 0, new EventHandler(this.OnSelectAllClick));
			this.contextMenu.AddItem(StringTable.GetString(59060), StringTable.GetString(25155), FillSet.Image, ResourceLookup.GetFlag(66164) != 0, ResourceLookup.GetFlag(66168) != 0, new EventHandler(this.OnUndoClick));
			this.contextMenu.AddItem(StringTable.GetString(56401), StringTable.GetString(56522), ToneSet.Image, ResourceLookup.GetFlag(66172) != 0, ResourceLookup.GetFlag(66176) != 0, new EventHandler(this.OnPrintClick));
			this.contextMenu.AddItem(StringTable.GetString(54544), StringTable.GetString(59081), ToneSet.Image, ResourceLookup.GetFlag(66180) != 0, ResourceLookup.GetFlag(66184) != 0, new EventHandler(this.OnRenameClick));
			this.contextMenu.AddItem(StringTable.GetString(59045), StringTable.GetString(19753), TextSet.Image, ResourceLookup.GetFlag(66188) != 0, ResourceLookup.GetFlag(66192) != 0, new EventHandler(this.OnMoveFirstClick));
			this.contextMenu.AddItem(StringTable.GetString(59045), StringTable.GetString(19718), TextSet.Image, ResourceLookup.GetFlag(66196) != 0, ResourceLookup.GetFlag(66200) != 0, new EventHandler(this.OnMoveLastClick));
			this.contextMenu.MoveUpRequested += new EventHandler(this.OnMoveUpClick);
			this.contextMenu.MoveDownRequested += new EventHandler(this.OnMoveDownClick);
			this.contextMenu.ExportRequested += new EventHandler(this.OnExportRequested);
			this.contextMenu.AboutRequested += new EventHandler(this.OnAboutClick);
			this.contextMenu.ModeChanged += new EventHandler(this.OnModeChanged);
			this.contextMenu.ItemSelected += new Action<int>(this.SelectItemAt);
			this.contextMenu.DocumentNameChanged += new Action<string>(this.SetDocumentName);
			this.contextMenu.DocumentActionRequested += new Action(this.RunDocumentAction);
			// Font throws ArgumentException when the size read here is zero, negative, infinite or
			// NaN, which would abort construction after all the subscriptions above.
			this.itemList.ItemFont = new Font(StringTable.GetString(2197), ResourceLookup.GetSingle(66204));
			this.itemList.ShowGridLines = (ResourceLookup.GetFlag(66208) != 0);
			this.itemList.AllowSorting = (ResourceLookup.GetFlag(66212) != 0);
		}
	}
}

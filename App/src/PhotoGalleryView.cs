/*
 * Edits a list of step records held by a bound PageSource, one step at a time. BindDataSource
 * stores the source and shows a step. ShowStep copies that step's fields into the tiles and the
 * switch. Any tile or switch change runs OnValueChanged, which writes every tile back into
 * `current` and sets AppState.HasChanges. The combo lists one entry per step, and its handler sets
 * `stepIndex` and shows that step. Add, delete, move up and move down edit `source.Items` around
 * `stepIndex`, then rebuild the combo and button states through FillStepList, so `source` must be
 * bound before the load handler or any button runs.
 */
namespace App {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	/// <summary>
	/// Editing view for the steps of a bound PageSource. The tiles and the switch always mirror
	/// `current`, and `stepIndex` is the step's position in `source.Items`.
	/// </summary>
	public sealed class PhotoGalleryView : BaseForm2 {
		/// <summary>
		/// Each tile gets a translated string-table title, an alignment, an edit flag and decimal
		/// places. Every tile's ValueChanged, including timeDTile's, is routed to OnValueChanged,
		/// so a change in any one tile rewrites the whole current step.
		/// </summary>
		public PhotoGalleryView() {
			// This must run first. The settings below overwrite the titles, alignment, edit flags
			// and decimal places that InitializeComponent gives each tile.
			InitializeComponent();
			SingletonHolder0912.Invoke(this, ResourceLookup.GetFlag(4252) != 0);
			// OnViewLoad is handed to Holder021 here, so the first fill of the step list happens
			// in that handler rather than in the constructor.
			Holder021.Invoke(this, new EventHandler(OnViewLoad));
			markTile.Title = Converter2.Translate(StringTable.GetString(3751));
			markTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4256);
			markTile.ValueChanged += new EventHandler(OnValueChanged);
			markTile.AllowEdit = ResourceLookup.GetFlag(4260) != 0;
			markTile.Suffix = "";
			markTile.DecimalPlaces = ResourceLookup.GetFlag(4264);
			lowerTile.Title = Converter2.Translate(StringTable.GetString(3788));
			lowerTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4268);
			lowerTile.ValueChanged += new EventHandler(OnValueChanged);
			lowerTile.AllowEdit = ResourceLookup.GetFlag(4272) != 0;
			lowerTile.DecimalPlaces = ResourceLookup.GetFlag(4276);
			upperTile.Title = Converter2.Translate(StringTable.GetString(3821));
			upperTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4280);
			upperTile.ValueChanged += new EventHandler(OnValueChanged);
			upperTile.AllowEdit = ResourceLookup.GetFlag(4284) != 0;
			upperTile.DecimalPlaces = ResourceLookup.GetFlag(4288);
			limitATile.Title = Converter2.Translate(StringTable.GetString(3854));
			limitATile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4292);
			limitATile.ValueChanged += new EventHandler(OnValueChanged);
			limitATile.AllowEdit = ResourceLookup.GetFlag(4296) != 0;
			limitATile.DecimalPlaces = ResourceLookup.GetFlag(4300);
			axisTile.Title = Converter2.Translate(StringTable.GetString(3901));
			axisTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4304);
			axisTile.ValueChanged += new EventHandler(OnValueChanged);
			axisTile.AllowEdit = ResourceLookup.GetFlag(4308) != 0;
			axisTile.DecimalPlaces = ResourceLookup.GetFlag(4312);
			timeATile.Title = Converter2.Translate(StringTable.GetString(3944));
			timeATile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4316);
			timeATile.ValueChanged += new EventHandler(OnValueChanged);
			timeATile.AllowEdit = ResourceLookup.GetFlag(4320) != 0;
			timeATile.DecimalPlaces = ResourceLookup.GetFlag(4324);
			limitBTile.Title = Converter2.Translate(StringTable.GetString(3981));
			limitBTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4328);
			limitBTile.ValueChanged += new EventHandler(OnValueChanged);
			limitBTile.AllowEdit = ResourceLookup.GetFlag(4332) != 0;
			limitBTile.DecimalPlaces = ResourceLookup.GetFlag(4336);
			limitCTile.Title = Converter2.Translate(StringTable.GetString(4024));
			limitCTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4340);
			limitCTile.ValueChanged += new EventHandler(OnValueChanged);
			limitCTile.AllowEdit = ResourceLookup.GetFlag(4344) != 0;
			limitCTile.DecimalPlaces = ResourceLookup.GetFlag(4348);
			timeBTile.DecimalPlaces = ResourceLookup.GetFlag(4352);
			timeBTile.Title = Converter2.Translate(StringTable.GetString(4071));
			timeBTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4356);
			timeBTile.ValueChanged += new EventHandler(OnValueChanged);
			timeBTile.AllowEdit = ResourceLookup.GetFlag(4360) != 0;
			timeCTile.Title = Converter2.Translate(StringTable.GetString(4106));
			timeCTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4364);
			timeCTile.ValueChanged += new EventHandler(OnValueChanged);
			timeCTile.AllowEdit = ResourceLookup.GetFlag(4368) != 0;
			timeCTile.DecimalPlaces = ResourceLookup.GetFlag(4372);
			// timeDTile gets no title, edit permission or decimal places here, so it keeps the
			// ones set in InitializeComponent.
			timeDTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4376);
			timeDTile.ValueChanged += new EventHandler(OnValueChanged);
			// The switch text replaces the string InitializeComponent gave it. Its Changed event
			// goes to OnActiveChanged, which feeds the same write-back as the tiles.
			InstanceHolder0832.Apply(activeCheck, Converter2.Translate(StringTable.GetString(4139)));
			activeCheck.Changed += new ToggleCheck.ChangedHandler(OnActiveChanged);
			// Image frames are assigned here because InitializeComponent sets each button's Images
			// to null. These enabled states hold only until FillStepList calls UpdateButtons.
			moveUpButton.Images = MoveUpImages.Frames;
			moveUpButton.IsEnabled = ResourceLookup.GetFlag(4380) != 0;
			moveDownButton.Images = MoveDownImages.Frames;
			moveDownButton.IsEnabled = ResourceLookup.GetFlag(4384) != 0;
			addButton.Images = AddImages.Frames;
			addButton.IsEnabled = ResourceLookup.GetFlag(4388) != 0;
			deleteButton.Images = DeleteImages.Frames;
			deleteButton.IsEnabled = ResourceLookup.GetFlag(4392) != 0;
		}

		/// <summary>
		/// Skipped in the designer. FillStepList reads `source.Items`, so BindDataSource must
		/// already have run when this handler fires. AfterLoad is called after the list is filled.
		/// </summary>
		void OnViewLoad(object sender, EventArgs e) {
			if(!DesignMode) {
				FillStepList();
				AfterLoad();
			}
		}

		/// <summary>
		/// Null until BindDataSource runs, and also null if it was given an object that is not a
		/// PageSource, because of the `as` cast.
		/// </summary>
		PageSource source;
		/// <summary>
		/// The step the tiles show and edits are written to. Only ShowStep assigns it, and the move
		/// handlers write it back into the list as the moved step.
		/// </summary>
		PageSource.Charge current;
		/// <summary>
		/// `data` must be a PageSource. ShowStep reads `source.Items` at once.
		/// </summary>
		public override void BindDataSource(object data) {
			source = data as PageSource;
			// `stepIndex` and the index passed to ShowStep come from two separate lookups.
			stepIndex = ResourceLookup.GetFlag(2884);
			ShowStep(ResourceLookup.GetFlag(2888));
		}

		/// <summary>
		/// Position of the selected step. Combo selection, delete and the move buttons change it,
		/// add does not, and FillStepList reads it to reselect the combo entry.
		/// </summary>
		int stepIndex;
		/// <summary>
		/// Loads the step at `index` into `current` and pushes each field to its tile as text,
		/// formatted with a looked-up argument, then sets the switch. An index at or past
		/// Holder046's value for the list leaves `current` and the tiles as they were.
		/// </summary>
		void ShowStep(int index) {
			// If the list holds no more than the looked-up count, a new step is appended through
			// the add handler and nothing is shown.
			if(Holder046.Apply(source.Items) <= ResourceLookup.GetFlag(2892)) {
				// The sender and args come from LockFactory and Holder111, as in OnActiveChanged.
				// OnAddClick reads neither.
				OnAddClick(LockFactory.Invoke(), Holder111.Invoke());
				return;
			}
			if(Holder046.Apply(source.Items) > index) {
				current = ItemReader.Apply(source.Items, index);
				// Tiles are filled through ValueText here, while OnValueChanged reads back their
				// Value.
				timeATile.ValueText = current.TimeA.Value.ToText(ResourceLookup.GetFlag(2896));
				markTile.ValueText = current.Mark.Value.ToText(ResourceLookup.GetFlag(2900));
				// Range.Bounds feeds two tiles: Low goes to lowerTile and High to upperTile.
				lowerTile.ValueText = current.Range.Bounds.Low.ToText(ResourceLookup.GetFlag(2904));
				upperTile.ValueText = current.Range.Bounds.High.ToText(ResourceLookup.GetFlag(2908));
				limitATile.ValueText = current.LimitA.Value.ToText(ResourceLookup.GetFlag(2912));
				axisTile.ValueText = current.AxisValue.Value.ToText(ResourceLookup.GetFlag(2916));
				limitBTile.ValueText = current.LimitB.Value.ToText(ResourceLookup.GetFlag(2920));
				limitCTile.ValueText = current.LimitC.Value.ToText(ResourceLookup.GetFlag(2924));
				timeBTile.ValueText = current.TimeB.Value.ToText(ResourceLookup.GetFlag(2928));
				timeCTile.ValueText = current.TimeC.Value.ToText(ResourceLookup.GetFlag(2932));
				timeDTile.ValueText = current.TimeD.Value.ToText(ResourceLookup.GetFlag(2936));
				activeCheck.Checked = current.Active.Value;
			}
		}

		/// <summary>
		/// Every edit rewrites all fields of `current` from all tiles, not just the tile that
		/// changed. The tiles must therefore already show this step's values, which ShowStep
		/// provides, or values from another step would be written into it.
		/// </summary>
		void OnValueChanged(object sender, EventArgs e) {
			if(!DesignMode) {
				// Each field gets a new wrapper built from its tile's Value and a looked-up kind,
				// so no kind is carried over from the field's old value.
				current.TimeA.Value = new Label2(timeATile.Value, (Label2.TokenKind)ResourceLookup.GetFlag(2940));
				current.Mark.Value = new Anchor(markTile.Value, (Anchor.AnnotationKind)ResourceLookup.GetFlag(2944));
				// Bounds is replaced as a whole pair. The two tiles are taken as they stand, and
				// nothing here orders them.
				current.Range.Bounds = new ItemCache<Label2>(new Label2(lowerTile.Value, (Label2.TokenKind)ResourceLookup.GetFlag(2948)), new Label2(upperTile.Value, (Label2.TokenKind)ResourceLookup.GetFlag(2952)));
				// The three Dimension fields also take a looked-up number from GetNumber,
				// alongside their kind.
				current.LimitA.Value = new Dimension(limitATile.Value, ResourceLookup.GetNumber(2956), (Dimension.ElementKind)ResourceLookup.GetFlag(2964));
				current.AxisValue.Value = new ComparableValue(axisTile.Value, (ComparableValue.DateStyle)ResourceLookup.GetFlag(2968));
				current.LimitB.Value = new Dimension(limitBTile.Value, ResourceLookup.GetNumber(2972), (Dimension.ElementKind)ResourceLookup.GetFlag(2980));
				current.LimitC.Value = new Dimension(limitCTile.Value, ResourceLookup.GetNumber(2984), (Dimension.ElementKind)ResourceLookup.GetFlag(2992));
				current.TimeB.Value = new Label2(timeBTile.Value, (Label2.TokenKind)ResourceLookup.GetFlag(2996));
				// The switch state is read here too, so a tile edit also stores whatever the
				// switch currently shows.
				current.Active.Value = activeCheck.Checked;
				current.TimeC.Value = new Label2(timeCTile.Value, (Label2.TokenKind)ResourceLookup.GetFlag(3000));
				current.TimeD.Value = new Label2(timeDTile.Value, (Label2.TokenKind)ResourceLookup.GetFlag(3004));
				// Any edit, including the switch, marks the data as changed.
				AppState.HasChanges = ResourceLookup.GetFlag(3008) != 0;
			}
		}

		void AfterLoad() {
		}

		/// <summary>
		/// ToggleCheck's handler passes only EventArgs, so this forwards to OnValueChanged with a
		/// substitute sender and args.
		/// </summary>
		void OnActiveChanged(EventArgs e) {
			if(!DesignMode) {
				OnValueChanged(LockFactory.Invoke(), Holder111.Invoke());
			}
		}

		/// <summary>
		/// The base layout refresh runs only once a source is bound. RefreshIfBound checks `source`
		/// again before calling it.
		/// </summary>
		public override void RefreshLayout() {
			if(source != null) {
				RefreshIfBound(ResourceLookup.GetFlag(3012) != 0);
			}
		}

		void RefreshIfBound(bool force) {
			if(source != null) {
				base.RefreshLayout();
			}
		}

		/// <summary>
		/// Appends a new Charge. When Holder046's value is above the looked-up threshold, `i` walks
		/// down from the end, and each pass copies the entry one offset lower into slot `i`, so
		/// entries past the insertion slot move toward the end. The slot at `stepIndex` plus the
		/// offset then gets its own new Charge. `stepIndex` is left unchanged, so FillStepList
		/// reselects the previously selected entry.
		/// </summary>
		void OnAddClick(object sender, EventArgs e) {
			if(!DesignMode) {
				ItemAppender.Apply(source.Items, new PageSource.Charge());
				if(Holder046.Apply(source.Items) > ResourceLookup.GetFlag(3016)) {
					for(int i = Holder046.Apply(source.Items) - ResourceLookup.GetFlag(3020); i > stepIndex + ResourceLookup.GetFlag(3020); i -= ResourceLookup.GetFlag(3024)) {
						ItemWriter.Apply(source.Items, i, ItemReader.Apply(source.Items, i - ResourceLookup.GetFlag(3020)));
					}
					ItemWriter.Apply(source.Items, stepIndex + ResourceLookup.GetFlag(3020), new PageSource.Charge());
				}
				// As in the other button handlers, IsPressed is reset from a lookup after the
				// action.
				addButton.IsPressed = ResourceLookup.GetFlag(3028) != 0;
				FillStepList();
			}
		}

		/// <summary>
		/// Removes the step at `stepIndex` and rebuilds the combo. `current` is not reassigned
		/// here.
		/// </summary>
		void OnDeleteClick(object sender, EventArgs e) {
			if(!DesignMode) {
				// The step is removed before the index is adjusted. The index is lowered only
				// while above the looked-up floor.
				ItemRemover.Apply(source.Items, stepIndex);
				deleteButton.IsPressed = ResourceLookup.GetFlag(3032) != 0;
				if(stepIndex > ResourceLookup.GetFlag(3036)) {
					stepIndex -= ResourceLookup.GetFlag(3040);
				}
				FillStepList();
			}
		}

		/// <summary>
		/// Holder103's value for stepCombo becomes `stepIndex` before ShowStep runs, so later
		/// button actions work on this step.
		/// </summary>
		void OnStepSelected(object sender, EventArgs e) {
			if(!DesignMode) {
				stepIndex = Holder103.Apply(stepCombo);
				ShowStep(stepIndex);
			}
		}

		/// <summary>
		/// Rebuilds the combo from scratch with one entry per step. Call it after every change to
		/// `source.Items`, so the entries and button states match the list.
		/// </summary>
		void FillStepList() {
			ItemsClearer.Apply(InstanceHolder053.Apply(stepCombo));
			int i = ResourceLookup.GetFlag(3044);
			while(i < Holder046.Apply(source.Items)) {
				// One entry per step, labelled by Holder1262 from a string-table entry and the
				// index `i`.
				int position = ItemsAdder.Apply(InstanceHolder053.Apply(stepCombo), Holder1262.Invoke(StringTable.GetString(3118), i));
				i += ResourceLookup.GetFlag(3048);
			}
			// Clearing the items drops the combo's selection, so it is set again from `stepIndex`.
			SingletonHolder0232.Apply(stepCombo, stepIndex);
			UpdateButtons();
		}

		/// <summary>
		/// Swaps the selected step with the entry a looked-up offset before it, and only while
		/// `stepIndex` is above the looked-up floor. The button is reset and the combo rebuilt even
		/// when no swap happens.
		/// </summary>
		void OnMoveUpClick(object sender, EventArgs e) {
			if(!DesignMode) {
				if(stepIndex > ResourceLookup.GetFlag(3052)) {
					PageSource.Charge neighbour = new PageSource.Charge();
					// The neighbour is read before either write. Writing first would overwrite it
					// and lose that step.
					neighbour = ItemReader.Apply(source.Items, stepIndex - ResourceLookup.GetFlag(3056));
					// This writes `current`, not a fresh read of `stepIndex`, so it assumes
					// `current` is the step at `stepIndex`.
					ItemWriter.Apply(source.Items, stepIndex - ResourceLookup.GetFlag(3060), current);
					ItemWriter.Apply(source.Items, stepIndex, neighbour);
					// The index follows the moved step, so FillStepList reselects it in its new
					// place.
					stepIndex -= ResourceLookup.GetFlag(3064);
				}
				moveUpButton.IsPressed = ResourceLookup.GetFlag(3068) != 0;
				FillStepList();
			}
		}

		/// <summary>
		/// Works like OnMoveUpClick in the other direction. The neighbour after the step is read
		/// before either write, `current` goes into its slot, and the index follows the moved step.
		/// </summary>
		void OnMoveDownClick(object sender, EventArgs e) {
			if(!DesignMode) {
				// Moving down is allowed only while a step exists past `stepIndex` by the
				// looked-up offset.
				if(Holder046.Apply(source.Items) > stepIndex + ResourceLookup.GetFlag(3072)) {
					PageSource.Charge neighbour = new PageSource.Charge();
					neighbour = ItemReader.Apply(source.Items, stepIndex + ResourceLookup.GetFlag(3076));
					ItemWriter.Apply(source.Items, stepIndex + ResourceLookup.GetFlag(3080), current);
					ItemWriter.Apply(source.Items, stepIndex, neighbour);
					stepIndex += ResourceLookup.GetFlag(3084);
				}
				moveDownButton.IsPressed = ResourceLookup.GetFlag(3088) != 0;
				FillStepList();
			}
		}

		/// <summary>
		/// Button states depend only on the item count and `stepIndex`, and are recomputed on every
		/// list refill.
		/// </summary>
		void UpdateButtons() {
			moveDownButton.IsEnabled = Holder046.Apply(source.Items) > stepIndex + ResourceLookup.GetFlag(3092);
			// Move up has two cases. At or below a looked-up size it takes a looked-up value
			// outright; above it, it needs `stepIndex` above the floor.
			moveUpButton.IsEnabled = (Holder046.Apply(source.Items) <= ResourceLookup.GetFlag(3096) ? ResourceLookup.GetFlag(3104) : stepIndex > ResourceLookup.GetFlag(3100) ? 1 : 0) != 0;
			// Delete depends only on Holder046's value for the list, never on `stepIndex`.
			deleteButton.IsEnabled = Holder046.Apply(source.Items) > ResourceLookup.GetFlag(3108);
		}

		IContainer components;
		ImageTile markTile;
		ImageTile lowerTile;
		ImageTile upperTile;
		ImageTile limitATile;
		ImageTile axisTile;
		ImageTile timeATile;
		ImageTile limitBTile;
		ImageTile limitCTile;
		/// <summary>
		/// Its selection supplies `stepIndex`. FillStepList rebuilds its entries and sets its
		/// selection.
		/// </summary>
		ComboBox stepCombo;
		NavigationButton moveUpButton;
		NavigationButton moveDownButton;
		NavigationButton addButton;
		NavigationButton deleteButton;
		ImageTile timeBTile;
		ToggleCheck activeCheck;
		ImageTile timeCTile;
		ImageTile timeDTile;
		/// <summary>
		/// `components` is passed to ComponentDisposer only when disposing and non-null. Holder0172
		/// receives `disposing` in every case.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				ComponentDisposer.Apply(components);
			}
			Holder0172.Invoke(this, disposing);
		}

		/// <summary>
		/// This is the designer layout, run once from the constructor before the runtime settings
		/// are applied.
		/// </summary>
		void InitializeComponent() {
			ComponentResourceManager resources = InstanceHolder124.Invoke(SingletonHolder0772.Invoke(typeof(PhotoGalleryView).TypeHandle));
			limitCTile = new ImageTile();
			limitBTile = new ImageTile();
			timeATile = new ImageTile();
			axisTile = new ImageTile();
			limitATile = new ImageTile();
			upperTile = new ImageTile();
			lowerTile = new ImageTile();
			markTile = new ImageTile();
			stepCombo = Holder112.Invoke();
			moveUpButton = new NavigationButton();
			moveDownButton = new NavigationButton();
			addButton = new NavigationButton();
			deleteButton = new NavigationButton();
			timeBTile = new ImageTile();
			activeCheck = new ToggleCheck();
			timeCTile = new ImageTile();
			timeDTile = new ImageTile();
			InstanceHolder1202.Invoke(this);
			limitCTile.Framed = ResourceLookup.GetFlag(3112) != 0;
			InstanceHolder003.Apply(limitCTile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(limitCTile, (ImageLayout)ResourceLookup.GetFlag(3116));
			limitCTile.DecimalPlaces = ResourceLookup.GetFlag(3120);
			limitCTile.Title = "";
			limitCTile.TitleColor = SingletonHolder1172.Invoke();
			limitCTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(3124), ResourceLookup.GetFlag(3128), ResourceLookup.GetFlag(3132));
			StaticHolder47.Apply(limitCTile, new Point(ResourceLookup.GetFlag(3136), ResourceLookup.GetFlag(3140)));
			NameSetter.Apply(limitCTile, StringTable.GetString(3121));
			limitCTile.Step = ResourceLookup.GetNumber(3144);
			limitCTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(3152);
			limitCTile.Selectable = ResourceLookup.GetFlag(3156) != 0;
			SingletonHolder086.Apply(limitCTile, new Size(ResourceLookup.GetFlag(3160), ResourceLookup.GetFlag(3164)));
			SingletonHolder0782.Apply(limitCTile, ResourceLookup.GetFlag(3168));
			limitCTile.Suffix = StringTable.GetString(233);
			limitCTile.SuffixColor = SingletonHolder1172.Invoke();
			limitCTile.AllowEdit = ResourceLookup.GetFlag(3172) != 0;
			limitCTile.Value = ResourceLookup.GetNumber(3176);
			limitCTile.ValueText = StringTable.GetString(240);
			limitBTile.Framed = ResourceLookup.GetFlag(3184) != 0;
			InstanceHolder003.Apply(limitBTile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(limitBTile, (ImageLayout)ResourceLookup.GetFlag(3188));
			limitBTile.DecimalPlaces = ResourceLookup.GetFlag(3192);
			limitBTile.Title = "";
			limitBTile.TitleColor = SingletonHolder1172.Invoke();
			limitBTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(3196), ResourceLookup.GetFlag(3200), ResourceLookup.GetFlag(3204));
			StaticHolder47.Apply(limitBTile, new Point(ResourceLookup.GetFlag(3208), ResourceLookup.GetFlag(3212)));
			NameSetter.Apply(limitBTile, StringTable.GetString(3166));
			limitBTile.Step = ResourceLookup.GetNumber(3216);
			limitBTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(3224);
			limitBTile.Selectable = ResourceLookup.GetFlag(3228) != 0;
			SingletonHolder086.Apply(limitBTile, new Size(ResourceLookup.GetFlag(3232), ResourceLookup.GetFlag(3236)));
			SingletonHolder0782.Apply(limitBTile, ResourceLookup.GetFlag(3240));
			limitBTile.Suffix = StringTable.GetString(233);
			limitBTile.SuffixColor = SingletonHolder1172.Invoke();
			limitBTile.AllowEdit = ResourceLookup.GetFlag(3244) != 0;
			limitBTile.Value = ResourceLookup.GetNumber(3248);
			limitBTile.ValueText = StringTable.GetString(240);
			timeATile.Framed = ResourceLookup.GetFlag(3256) != 0;
			InstanceHolder003.Apply(timeATile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(timeATile, (ImageLayout)ResourceLookup.GetFlag(3260));
			timeATile.DecimalPlaces = ResourceLookup.GetFlag(3264);
			timeATile.Title = "";
			timeATile.TitleColor = SingletonHolder1172.Invoke();
			timeATile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(3268), ResourceLookup.GetFlag(3272), ResourceLookup.GetFlag(3276));
			StaticHolder47.Apply(timeATile, new Point(ResourceLookup.GetFlag(3280), ResourceLookup.GetFlag(3284)));
			NameSetter.Apply(timeATile, StringTable.GetString(3197));
			timeATile.Step = ResourceLookup.GetNumber(3288);
			timeATile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(3296);
			timeATile.Selectable = ResourceLookup.GetFlag(3300) != 0;
			SingletonHolder086.Apply(timeATile, new Size(ResourceLookup.GetFlag(3304), ResourceLookup.GetFlag(3308)));
			SingletonHolder0782.Apply(timeATile, ResourceLookup.GetFlag(3312));
			timeATile.Suffix = StringTable.GetString(233);
			timeATile.SuffixColor = SingletonHolder1172.Invoke();
			timeATile.AllowEdit = ResourceLookup.GetFlag(3316) != 0;
			timeATile.Value = ResourceLookup.GetNumber(3320);
			timeATile.ValueText = StringTable.GetString(240);
			axisTile.Framed = ResourceLookup.GetFlag(3328) != 0;
			InstanceHolder003.Apply(axisTile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(axisTile, (ImageLayout)ResourceLookup.GetFlag(3332));
			axisTile.DecimalPlaces = ResourceLookup.GetFlag(3336);
			axisTile.Title = "";
			axisTile.TitleColor = SingletonHolder1172.Invoke();
			axisTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(3340), ResourceLookup.GetFlag(3344), ResourceLookup.GetFlag(3348));
			StaticHolder47.Apply(axisTile, new Point(ResourceLookup.GetFlag(3352), ResourceLookup.GetFlag(3356)));
			NameSetter.Apply(axisTile, StringTable.GetString(3238));
			axisTile.Step = ResourceLookup.GetNumber(3360);
			axisTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(3368);
			axisTile.Selectable = ResourceLookup.GetFlag(3372) != 0;
			SingletonHolder086.Apply(axisTile, new Size(ResourceLookup.GetFlag(3376), ResourceLookup.GetFlag(3380)));
			SingletonHolder0782.Apply(axisTile, ResourceLookup.GetFlag(3384));
			axisTile.Suffix = StringTable.GetString(233);
			axisTile.SuffixColor = SingletonHolder1172.Invoke();
			axisTile.AllowEdit = ResourceLookup.GetFlag(3388) != 0;
			axisTile.Value = ResourceLookup.GetNumber(3392);
			axisTile.ValueText = StringTable.GetString(240);
			limitATile.Framed = ResourceLookup.GetFlag(3400) != 0;
			InstanceHolder003.Apply(limitATile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(limitATile, (ImageLayout)ResourceLookup.GetFlag(3404));
			limitATile.DecimalPlaces = ResourceLookup.GetFlag(3408);
			limitATile.Title = "";
			limitATile.TitleColor = SingletonHolder1172.Invoke();
			limitATile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(3412), ResourceLookup.GetFlag(3416), ResourceLookup.GetFlag(3420));
			StaticHolder47.Apply(limitATile, new Point(ResourceLookup.GetFlag(3424), ResourceLookup.GetFlag(3428)));
			NameSetter.Apply(limitATile, StringTable.GetString(3279));
			limitATile.Step = ResourceLookup.GetNumber(3432);
			limitATile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(3440);
			limitATile.Selectable = ResourceLookup.GetFlag(3444) != 0;
			SingletonHolder086.Apply(limitATile, new Size(ResourceLookup.GetFlag(3448), ResourceLookup.GetFlag(3452)));
			SingletonHolder0782.Apply(limitATile, ResourceLookup.GetFlag(3456));
			limitATile.Suffix = StringTable.GetString(233);
			limitATile.SuffixColor = SingletonHolder1172.Invoke();
			limitATile.AllowEdit = ResourceLookup.GetFlag(3460) != 0;
			limitATile.Value = ResourceLookup.GetNumber(3464);
			limitATile.ValueText = StringTable.GetString(240);
			upperTile.Framed = ResourceLookup.GetFlag(3472) != 0;
			InstanceHolder003.Apply(upperTile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(upperTile, (ImageLayout)ResourceLookup.GetFlag(3476));
			upperTile.DecimalPlaces = ResourceLookup.GetFlag(3480);
			upperTile.Title = "";
			upperTile.TitleColor = SingletonHolder1172.Invoke();
			upperTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(3484), ResourceLookup.GetFlag(3488), ResourceLookup.GetFlag(3492));
			StaticHolder47.Apply(upperTile, new Point(ResourceLookup.GetFlag(3496), ResourceLookup.GetFlag(3500)));
			NameSetter.Apply(upperTile, StringTable.GetString(3324));
			upperTile.Step = ResourceLookup.GetNumber(3504);
			upperTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(3512);
			upperTile.Selectable = ResourceLookup.GetFlag(3516) != 0;
			SingletonHolder086.Apply(upperTile, new Size(ResourceLookup.GetFlag(3520), ResourceLookup.GetFlag(3524)));
			SingletonHolder0782.Apply(upperTile, ResourceLookup.GetFlag(3528));
			upperTile.Suffix = StringTable.GetString(233);
			upperTile.SuffixColor = SingletonHolder1172.Invoke();
			upperTile.AllowEdit = ResourceLookup.GetFlag(3532) != 0;
			upperTile.Value = ResourceLookup.GetNumber(3536);
			upperTile.ValueText = StringTable.GetString(240);
			lowerTile.Framed = ResourceLookup.GetFlag(3544) != 0;
			InstanceHolder003.Apply(lowerTile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(lowerTile, (ImageLayout)ResourceLookup.GetFlag(3548));
			lowerTile.DecimalPlaces = ResourceLookup.GetFlag(3552);
			lowerTile.Title = "";
			lowerTile.TitleColor = SingletonHolder1172.Invoke();
			lowerTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(3556), ResourceLookup.GetFlag(3560), ResourceLookup.GetFlag(3564));
			StaticHolder47.Apply(lowerTile, new Point(ResourceLookup.GetFlag(3568), ResourceLookup.GetFlag(3572)));
			NameSetter.Apply(lowerTile, StringTable.GetString(3355));
			lowerTile.Step = ResourceLookup.GetNumber(3576);
			lowerTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(3584);
			lowerTile.Selectable = ResourceLookup.GetFlag(3588) != 0;
			SingletonHolder086.Apply(lowerTile, new Size(ResourceLookup.GetFlag(3592), ResourceLookup.GetFlag(3596)));
			SingletonHolder0782.Apply(lowerTile, ResourceLookup.GetFlag(3600));
			lowerTile.Suffix = StringTable.GetString(233);
			lowerTile.SuffixColor = SingletonHolder1172.Invoke();
			lowerTile.AllowEdit = ResourceLookup.GetFlag(3604) != 0;
			lowerTile.Value = ResourceLookup.GetNumber(3608);
			lowerTile.ValueText = StringTable.GetString(240);
			markTile.Framed = ResourceLookup.GetFlag(3616) != 0;
			InstanceHolder003.Apply(markTile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(markTile, (ImageLayout)ResourceLookup.GetFlag(3620));
			markTile.DecimalPlaces = ResourceLookup.GetFlag(3624);
			markTile.Title = "";
			markTile.TitleColor = SingletonHolder1172.Invoke();
			markTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(3628), ResourceLookup.GetFlag(3632), ResourceLookup.GetFlag(3636));
			StaticHolder47.Apply(markTile, new Point(ResourceLookup.GetFlag(3640), ResourceLookup.GetFlag(3644)));
			NameSetter.Apply(markTile, StringTable.GetString(3386));
			markTile.Step = ResourceLookup.GetNumber(3648);
			markTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(3656);
			markTile.Selectable = ResourceLookup.GetFlag(3660) != 0;
			SingletonHolder086.Apply(markTile, new Size(ResourceLookup.GetFlag(3664), ResourceLookup.GetFlag(3668)));
			SingletonHolder0782.Apply(markTile, ResourceLookup.GetFlag(3672));
			markTile.Suffix = StringTable.GetString(233);
			markTile.SuffixColor = SingletonHolder1172.Invoke();
			markTile.AllowEdit = ResourceLookup.GetFlag(3676) != 0;
			markTile.Value = ResourceLookup.GetNumber(3680);
			markTile.ValueText = StringTable.GetString(240);
			Holder119.Apply(stepCombo, FontFactory.Invoke(StringTable.GetString(2197), ResourceLookup.GetSingle(3688), (FontStyle)ResourceLookup.GetFlag(3692), (GraphicsUnit)ResourceLookup.GetFlag(3696), (byte)ResourceLookup.GetFlag(3700)));
			SingletonHolder116.Apply(stepCombo, ResourceLookup.GetFlag(3704) != 0);
			StaticHolder47.Apply(stepCombo, new Point(ResourceLookup.GetFlag(3708), ResourceLookup.GetFlag(3712)));
			NameSetter.Apply(stepCombo, StringTable.GetString(3421));
			SingletonHolder086.Apply(stepCombo, new Size(ResourceLookup.GetFlag(3716), ResourceLookup.GetFlag(3720)));
			SingletonHolder0782.Apply(stepCombo, ResourceLookup.GetFlag(3724));
			InstanceHolder114.Apply(stepCombo, new EventHandler(OnStepSelected));
			moveUpButton.Sticky = ResourceLookup.GetFlag(3728) != 0;
			moveUpButton.ShowFrame = ResourceLookup.GetFlag(3732) != 0;
			BackgroundLayout.Apply(moveUpButton, (ImageLayout)ResourceLookup.GetFlag(3736));
			CausesValidationSetter.Apply(moveUpButton, ResourceLookup.GetFlag(3740) != 0);
			moveUpButton.Flat = ResourceLookup.GetFlag(3744) != 0;
			moveUpButton.IsEnabled = ResourceLookup.GetFlag(3748) != 0;
			moveUpButton.ImageLayoutMode = (ImageLayout)ResourceLookup.GetFlag(3752);
			moveUpButton.Images = null;
			StaticHolder47.Apply(moveUpButton, new Point(ResourceLookup.GetFlag(3756), ResourceLookup.GetFlag(3760)));
			SingletonHolder0922.Apply(moveUpButton, new Padding(ResourceLookup.GetFlag(3764)));
			NameSetter.Apply(moveUpButton, StringTable.GetString(3440));
			moveUpButton.IsPressed = ResourceLookup.GetFlag(3768) != 0;
			SingletonHolder086.Apply(moveUpButton, new Size(ResourceLookup.GetFlag(3772), ResourceLookup.GetFlag(3776)));
			SingletonHolder0782.Apply(moveUpButton, ResourceLookup.GetFlag(3780));
			moveUpButton.Highlight = ResourceLookup.GetFlag(3784) != 0;
			InstanceHolder1372.Apply(moveUpButton, new EventHandler(OnMoveUpClick));
			moveDownButton.Sticky = ResourceLookup.GetFlag(3788) != 0;
			moveDownButton.ShowFrame = ResourceLookup.GetFlag(3792) != 0;
			BackgroundLayout.Apply(moveDownButton, (ImageLayout)ResourceLookup.GetFlag(3796));
			CausesValidationSetter.Apply(moveDownButton, ResourceLookup.GetFlag(3800) != 0);
			moveDownButton.Flat = ResourceLookup.GetFlag(3804) != 0;
			moveDownButton.IsEnabled = ResourceLookup.GetFlag(3808) != 0;
			moveDownButton.ImageLayoutMode = (ImageLayout)ResourceLookup.GetFlag(3812);
			moveDownButton.Images = null;
			StaticHolder47.Apply(moveDownButton, new Point(ResourceLookup.GetFlag(3816), ResourceLookup.GetFlag(3820)));
			SingletonHolder0922.Apply(moveDownButton, new Padding(ResourceLookup.GetFlag(3824)));
			NameSetter.Apply(moveDownButton, StringTable.GetString(3453));
			moveDownButton.IsPressed = ResourceLookup.GetFlag(3828) != 0;
			SingletonHolder086.Apply(moveDownButton, new Size(ResourceLookup.GetFlag(3832), ResourceLookup.GetFlag(3836)));
			SingletonHolder0782.Apply(moveDownButton, ResourceLookup.GetFlag(3840));
			moveDownButton.Highlight = ResourceLookup.GetFlag(3844) != 0;
			InstanceHolder1372.Apply(moveDownButton, new EventHandler(OnMoveDownClick));
			addButton.Sticky = ResourceLookup.GetFlag(3848) != 0;
			addButton.ShowFrame = ResourceLookup.GetFlag(3852) != 0;
			BackgroundLayout.Apply(addButton, (ImageLayout)ResourceLookup.GetFlag(3856));
			CausesValidationSetter.Apply(addButton, ResourceLookup.GetFlag(3860) != 0);
			addButton.Flat = ResourceLookup.GetFlag(3864) != 0;
			addButton.IsEnabled = ResourceLookup.GetFlag(3868) != 0;
			addButton.ImageLayoutMode = (ImageLayout)ResourceLookup.GetFlag(3872);
			addButton.Images = null;
			StaticHolder47.Apply(addButton, new Point(ResourceLookup.GetFlag(3876), ResourceLookup.GetFlag(3880)));
			SingletonHolder0922.Apply(addButton, new Padding(ResourceLookup.GetFlag(3884)));
			NameSetter.Apply(addButton, StringTable.GetString(3470));
			addButton.IsPressed = ResourceLookup.GetFlag(3888) != 0;
			SingletonHolder086.Apply(addButton, new Size(ResourceLookup.GetFlag(3892), ResourceLookup.GetFlag(3896)));
			SingletonHolder0782.Apply(addButton, ResourceLookup.GetFlag(3900));
			addButton.Highlight = ResourceLookup.GetFlag(3904) != 0;
			InstanceHolder1372.Apply(addButton, new EventHandler(OnAddClick));
			deleteButton.Sticky = ResourceLookup.GetFlag(3908) != 0;
			deleteButton.ShowFrame = ResourceLookup.GetFlag(3912) != 0;
			BackgroundLayout.Apply(deleteButton, (ImageLayout)ResourceLookup.GetFlag(3916));
			CausesValidationSetter.Apply(deleteButton, ResourceLookup.GetFlag(3920) != 0);
			deleteButton.Flat = ResourceLookup.GetFlag(3924) != 0;
			deleteButton.IsEnabled = ResourceLookup.GetFlag(3928) != 0;
			deleteButton.ImageLayoutMode = (ImageLayout)ResourceLookup.GetFlag(3932);
			deleteButton.Images = null;
			StaticHolder47.Apply(deleteButton, new Point(ResourceLookup.GetFlag(3936), ResourceLookup.GetFlag(3940)));
			SingletonHolder0922.Apply(deleteButton, new Padding(ResourceLookup.GetFlag(3944)));
			NameSetter.Apply(deleteButton, StringTable.GetString(3477));
			deleteButton.IsPressed = ResourceLookup.GetFlag(3948) != 0;
			SingletonHolder086.Apply(deleteButton, new Size(ResourceLookup.GetFlag(3952), ResourceLookup.GetFlag(3956)));
			SingletonHolder0782.Apply(deleteButton, ResourceLookup.GetFlag(3960));
			deleteButton.Highlight = ResourceLookup.GetFlag(3964) != 0;
			InstanceHolder1372.Apply(deleteButton, new EventHandler(OnDeleteClick));
			timeBTile.Framed = ResourceLookup.GetFlag(3968) != 0;
			InstanceHolder003.Apply(timeBTile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(timeBTile, (ImageLayout)ResourceLookup.GetFlag(3972));
			timeBTile.DecimalPlaces = ResourceLookup.GetFlag(3976);
			timeBTile.Title = "";
			timeBTile.TitleColor = SingletonHolder1172.Invoke();
			timeBTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(3980), ResourceLookup.GetFlag(3984), ResourceLookup.GetFlag(3988));
			StaticHolder47.Apply(timeBTile, new Point(ResourceLookup.GetFlag(3992), ResourceLookup.GetFlag(3996)));
			NameSetter.Apply(timeBTile, StringTable.GetString(3490));
			timeBTile.Step = ResourceLookup.GetNumber(4000);
			timeBTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4008);
			timeBTile.Selectable = ResourceLookup.GetFlag(4012) != 0;
			SingletonHolder086.Apply(timeBTile, new Size(ResourceLookup.GetFlag(4016), ResourceLookup.GetFlag(4020)));
			SingletonHolder0782.Apply(timeBTile, ResourceLookup.GetFlag(4024));
			timeBTile.Suffix = StringTable.GetString(233);
			timeBTile.SuffixColor = SingletonHolder1172.Invoke();
			timeBTile.AllowEdit = ResourceLookup.GetFlag(4028) != 0;
			timeBTile.Value = ResourceLookup.GetNumber(4032);
			timeBTile.ValueText = StringTable.GetString(240);
			InstanceHolder003.Apply(activeCheck, TransparentColor.Invoke());
			BackgroundImageSetter.Apply(activeCheck, (Image)StaticHolder33.Apply(resources, StringTable.GetString(3523)));
			BackgroundLayout.Apply(activeCheck, (ImageLayout)ResourceLookup.GetFlag(4040));
			activeCheck.Checked = ResourceLookup.GetFlag(4044) != 0;
			Holder119.Apply(activeCheck, FontFactory.Invoke(StringTable.GetString(504), ResourceLookup.GetSingle(4048), (FontStyle)ResourceLookup.GetFlag(4052), (GraphicsUnit)ResourceLookup.GetFlag(4056), (byte)ResourceLookup.GetFlag(4060)));
			InstanceHolder1002.Apply(activeCheck, SingletonHolder1172.Invoke());
			activeCheck.CheckImage = null;
			StaticHolder47.Apply(activeCheck, new Point(ResourceLookup.GetFlag(4064), ResourceLookup.GetFlag(4068)));
			NameSetter.Apply(activeCheck, StringTable.GetString(3596));
			SingletonHolder086.Apply(activeCheck, new Size(ResourceLookup.GetFlag(4072), ResourceLookup.GetFlag(4076)));
			SingletonHolder0782.Apply(activeCheck, ResourceLookup.GetFlag(4080));
			InstanceHolder0832.Apply(activeCheck, StringTable.GetString(562));
			timeCTile.Framed = ResourceLookup.GetFlag(4084) != 0;
			InstanceHolder003.Apply(timeCTile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(timeCTile, (ImageLayout)ResourceLookup.GetFlag(4088));
			timeCTile.DecimalPlaces = ResourceLookup.GetFlag(4092);
			timeCTile.Title = "";
			timeCTile.TitleColor = SingletonHolder1172.Invoke();
			timeCTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(4096), ResourceLookup.GetFlag(4100), ResourceLookup.GetFlag(4104));
			StaticHolder47.Apply(timeCTile, new Point(ResourceLookup.GetFlag(4108), ResourceLookup.GetFlag(4112)));
			NameSetter.Apply(timeCTile, StringTable.GetString(3637));
			timeCTile.Step = ResourceLookup.GetNumber(4116);
			timeCTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4124);
			timeCTile.Selectable = ResourceLookup.GetFlag(4128) != 0;
			SingletonHolder086.Apply(timeCTile, new Size(ResourceLookup.GetFlag(4132), ResourceLookup.GetFlag(4136)));
			SingletonHolder0782.Apply(timeCTile, ResourceLookup.GetFlag(4140));
			timeCTile.Suffix = StringTable.GetString(233);
			timeCTile.SuffixColor = SingletonHolder1172.Invoke();
			timeCTile.AllowEdit = ResourceLookup.GetFlag(4144) != 0;
			timeCTile.Value = ResourceLookup.GetNumber(4148);
			timeCTile.ValueText = StringTable.GetString(240);
			timeDTile.Framed = ResourceLookup.GetFlag(4156) != 0;
			InstanceHolder003.Apply(timeDTile, InstanceHolder115.Invoke());
			BackgroundLayout.Apply(timeDTile, (ImageLayout)ResourceLookup.GetFlag(4160));
			timeDTile.DecimalPlaces = ResourceLookup.GetFlag(4164);
			timeDTile.Title = StringTable.GetString(3674);
			timeDTile.TitleColor = SingletonHolder1172.Invoke();
			timeDTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(4168), ResourceLookup.GetFlag(4172), ResourceLookup.GetFlag(4176));
			StaticHolder47.Apply(timeDTile, new Point(ResourceLookup.GetFlag(4180), ResourceLookup.GetFlag(4184)));
			NameSetter.Apply(timeDTile, StringTable.GetString(3693));
			timeDTile.Step = ResourceLookup.GetNumber(4188);
			timeDTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(4196);
			timeDTile.Selectable = ResourceLookup.GetFlag(4200) != 0;
			SingletonHolder086.Apply(timeDTile, new Size(ResourceLookup.GetFlag(4204), ResourceLookup.GetFlag(4208)));
			SingletonHolder0782.Apply(timeDTile, ResourceLookup.GetFlag(4212));
			timeDTile.Suffix = StringTable.GetString(233);
			timeDTile.SuffixColor = SingletonHolder1172.Invoke();
			timeDTile.AllowEdit = ResourceLookup.GetFlag(4216) != 0;
			timeDTile.Value = ResourceLookup.GetNumber(4220);
			timeDTile.ValueText = StringTable.GetString(2560);
			Holder1282.Invoke(this, new System.Drawing.SizeF(ResourceLookup.GetSingle(4228), ResourceLookup.GetSingle(4232)));
			AutoScaleModeSetter.Invoke(this, (AutoScaleMode)ResourceLookup.GetFlag(4236));
			InstanceHolder003.Apply(this, WhiteColor.Invoke());
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), timeDTile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), timeCTile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), activeCheck);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), timeBTile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), deleteButton);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), addButton);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), moveDownButton);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), moveUpButton);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), stepCombo);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), limitCTile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), limitBTile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), timeATile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), axisTile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), limitATile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), upperTile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), lowerTile);
			InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), markTile);
			NameSetter.Invoke(this, StringTable.GetString(3716));
			SingletonHolder086.Invoke(this, new Size(ResourceLookup.GetFlag(4240), ResourceLookup.GetFlag(4244)));
			LayoutResumer.Invoke(this, ResourceLookup.GetFlag(4248) != 0);
		}
	}
}

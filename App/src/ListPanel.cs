/*
 * Hosts one ImageTile control that edits the Extent of a bound PageSource. The constructor builds
 * and configures the tile, then hooks the load and value-changed handlers. BindDataSource has to
 * run before the tile value changes, because HandleValueChanged writes through pageSource. Each
 * edit replaces Extent, picks primary or alternate text by licensing level, and sets the shared
 * AppState.HasChanges flag.
 */
namespace App {
	
	public sealed class ListPanel : BaseForm2 {
		
		private PageSource pageSource;
		
		private System.ComponentModel.IContainer components;
		
		private ImageTile imageTile;
		
		public ListPanel() {
			this.InitializeComponent();
			SingletonHolder0912.Call(this, ResourceLookup.GetFlag(7464) != 0);
			Holder021.Call(this, new System.EventHandler(this.HandleLoad));
			this.imageTile.DisplayValue = Converter2.ToText(StringTable.GetString(6535));
			this.imageTile.Alignment = ((ImageTile.ImageAlignment)(ResourceLookup.GetFlag(7468)));
			this.imageTile.ValueChanged += new System.EventHandler(this.HandleValueChanged);
			this.imageTile.Editable = (ResourceLookup.GetFlag(7472) != 0);
			this.imageTile.Precision = ResourceLookup.GetFlag(7476);
		}
		
		private void HandleLoad(object d, System.EventArgs e) {
			if (!DesignMode) {
				this.RefreshView();
			}
		}
		
		public override void BindDataSource(object d) {
			this.pageSource = (d) as PageSource;
			// The current Extent, as text, seeds what the tile shows.
			this.imageTile.DisplayText = this.pageSource.Extent.ToString();
		}
		
		private void HandleValueChanged(object d, System.EventArgs e) {
			this.pageSource.Extent = new ChangeNotice(this.imageTile.Value, ((ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(7344))));
			PageSource h = this.pageSource;
			TextValue k;
			// Alternate text is used when Level matches either looked-up value; every other level
			// gets primary text.
			if (((int)Licensing.Level != ResourceLookup.GetFlag(7348)) && ((int)Licensing.Level != ResourceLookup.GetFlag(7352))) {
				k = this.pageSource.PrimaryText;
			}
			else {
				k = this.pageSource.AlternateText;
			}
			h.CurrentText = k;
			AppState.HasChanges = ResourceLookup.GetFlag(7356) != 0;
		}
		
		private void RefreshView() {
		}
		
		private void HandleActivated(System.EventArgs d) {
			if (!DesignMode) {
				this.RefreshView();
				AppState.HasChanges = ResourceLookup.GetFlag(7360) != 0;
			}
		}
		
		public override void RefreshLayout() {
			// Refreshes only after a source is bound; ValidateCore ignores its flag and defers to
			// the base layout.
			if ((this.pageSource != null)) {
				this.ValidateCore(ResourceLookup.GetFlag(7364) != 0);
			}
		}
		
		private void ValidateCore(bool d) {
			if ((this.pageSource != null)) {
				base.RefreshLayout();
			}
		}
		
		protected override void Dispose(bool disposing) {
			if ((disposing && (this.components != null))) {
				ComponentDisposer.Apply(this.components);
			}
			Holder0172.Call(this, disposing);
		}
		
		/// <summary>
		/// The constructor later overrides DisplayValue, Alignment, Editable and Precision set
		/// here.
		/// </summary>
		private void InitializeComponent() {
			this.imageTile = new ImageTile();
			InstanceHolder1202.Call(this);
			this.imageTile.ShowBorder = (ResourceLookup.GetFlag(7368) != 0);
			InstanceHolder003.Apply(this.imageTile, InstanceHolder115.Call());
			BackgroundLayout.Apply(this.imageTile, ((System.Windows.Forms.ImageLayout)(ResourceLookup.GetFlag(7372))));
			this.imageTile.Precision = ResourceLookup.GetFlag(7376);
			this.imageTile.DisplayValue = "";
			this.imageTile.FillColor = SingletonHolder1172.Call();
			this.imageTile.TextColor = InstanceHolder136.Call(ResourceLookup.GetFlag(7380), ResourceLookup.GetFlag(7384), ResourceLookup.GetFlag(7388));
			StaticHolder47.Apply(this.imageTile, new System.Drawing.Point(ResourceLookup.GetFlag(7392), ResourceLookup.GetFlag(7396)));
			NameSetter.Apply(this.imageTile, StringTable.GetString(6473));
			this.imageTile.Increment = ResourceLookup.GetValue(7400);
			this.imageTile.Alignment = ((ImageTile.ImageAlignment)(ResourceLookup.GetFlag(7408)));
			this.imageTile.ShowUnits = (ResourceLookup.GetFlag(7412) != 0);
			SingletonHolder086.Apply(this.imageTile, new System.Drawing.Size(ResourceLookup.GetFlag(7416), ResourceLookup.GetFlag(7420)));
			SingletonHolder0782.Apply(this.imageTile, ResourceLookup.GetFlag(7424));
			this.imageTile.Units = StringTable.GetString(233);
			this.imageTile.BorderColor = SingletonHolder1172.Call();
			this.imageTile.Editable = (ResourceLookup.GetFlag(7428) != 0);
			this.imageTile.Value = ResourceLookup.GetValue(7432);
			this.imageTile.DisplayText = StringTable.GetString(240);
			Holder1282.Call(this, new System.Drawing.SizeF(ResourceLookup.GetSingle(7440), ResourceLookup.GetSingle(7444)));
			AutoScaleModeSetter.Call(this, ((System.Windows.Forms.AutoScaleMode)(ResourceLookup.GetFlag(7448))));
			InstanceHolder003.Apply(this, WhiteColor.Call());
			InstanceHolder0412.Apply(InstanceHolder094.Call(this), this.imageTile);
			NameSetter.Call(this, StringTable.GetString(6502));
			SingletonHolder086.Call(this, new System.Drawing.Size(ResourceLookup.GetFlag(7452), ResourceLookup.GetFlag(7456)));
			LayoutResumer.Call(this, (ResourceLookup.GetFlag(7460) != 0));
		}
	}
}

/*
 * Edits a PageGrid model bound through BindDataSource: HandleLoad copies the model's gauge,
 * context, time and limit values into fixed tiles, and a combo box sets how many rows of paired
 * start and end tiles exist. Changing the count rewrites RowCount and rebuilds the row tiles from
 * pageGrid.Rows. Any tile edit runs HandleTileValueChanged, which writes every tile back into the
 * model and sets AppState.IsModified. BindDataSource must run before load, since HandleLoad and
 * both handlers read pageGrid.
 */
namespace App {
public sealed class ReportForm : BaseForm2 {
private PageGrid pageGrid;
private ImageTile[] startTiles;
private ImageTile[] endTiles;
private static int sharedCounter;
private System.ComponentModel.IContainer Components;
private System.Windows.Forms.ComboBox countComboBox;
private ImageTile secondaryGauge;
private ImageTile contextTile;
private ImageTile firstTimeTile;
private ImageTile secondTimeTile;
private ImageTile limitTile;
private System.Windows.Forms.Panel contentPanel;
public ReportForm() {
InitializeComponent();
SingletonHolder0912.Invoke(this, ResourceLookup.GetFlag(7328) != 0);
Holder021.Invoke(this, new System.EventHandler(HandleLoad));
// Adds one combo item per number between two looked-up bounds, inclusive, so the selection can be
// read back as a count.
for (int row = ResourceLookup.GetFlag(7332); row <= ResourceLookup.GetFlag(7340); row += ResourceLookup.GetFlag(7336)) {
int index = ItemAdder.Apply(InstanceHolder053.Apply(countComboBox), InstanceHolder0332.Invoke(ref row));
}
secondaryGauge.Caption = Converter2.Convert(StringTable.GetString(6226));
firstTimeTile.Caption = Converter2.Convert(StringTable.GetString(6269));
contextTile.Caption = Converter2.Convert(StringTable.GetString(6316));
secondTimeTile.Caption = Converter2.Convert(StringTable.GetString(6369));
limitTile.Caption = Converter2.Convert(StringTable.GetString(6412));
}
private void HandleLoad(object sender, System.EventArgs e) {
// Keeps the designer from reading pageGrid, which only BindDataSource sets.
if (!DesignMode) {
// Selects the combo entry from RowCount less a looked-up offset; HandleCountChanged adds a
// looked-up value back when it writes RowCount.
SingletonHolder0232.Apply(countComboBox, pageGrid.RowCount - ResourceLookup.GetFlag(6712));
ImageTile gauge = secondaryGauge;
ChangeNotice gaugeValue = pageGrid.GaugeValue;
gauge.ValueText = gaugeValue.Format(StringTable.GetString(5945));
contextTile.ValueText = pageGrid.ContextValue.Format(StringTable.GetString(5945));
firstTimeTile.ValueText = pageGrid.FirstTime.Format(StringTable.GetString(5945));
secondTimeTile.ValueText = pageGrid.SecondTime.Format(StringTable.GetString(5945));
limitTile.ValueText = pageGrid.TimeWindow.Bounds.Lower.Format(StringTable.GetString(5945));
}
}
/// <summary>
/// Each tile is unhooked from HandleTileValueChanged before it is removed and disposed, so it
/// cannot write into the model afterwards. endTiles is read at the same index, which relies on both
/// arrays having equal length.
/// </summary>
private void RemoveRowTiles() {
if (startTiles != null) {
for (int row = ResourceLookup.GetFlag(6716); row < startTiles.Length; row += ResourceLookup.GetFlag(6720)) {
if (Holder052.Apply(InstanceHolder094.Invoke(this), startTiles[row])) {
startTiles[row].ValueChanged -= new System.EventHandler(HandleTileValueChanged);
Holder1202.Apply(InstanceHolder094.Invoke(this), startTiles[row]);
ProcessDisposer.Apply(startTiles[row]);
}
if (Holder052.Apply(InstanceHolder094.Invoke(this), endTiles[row])) {
endTiles[row].ValueChanged -= new System.EventHandler(HandleTileValueChanged);
Holder1202.Apply(InstanceHolder094.Invoke(this), endTiles[row]);
ProcessDisposer.Apply(endTiles[row]);
}
}
}
}
/// <summary>
/// Limits come from SingletonHolder033's Lower and Upper. The caption number is row plus an offset,
/// and the vertical position is a base b plus a step s times row, so row 2 sits at b + 2s.
/// </summary>
private ImageTile CreateRowTile(int row, bool isStart) {
ImageTile tile = new ImageTile();
tile.DecimalPlaces = ResourceLookup.GetFlag(6724);
tile.UnitText = SingletonHolder033.Invoke().Lower.Unit.ToString();
tile.Limits = new ItemCache<double>(SingletonHolder033.Invoke().Lower.ConvertTo((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(6728)), SingletonHolder033.Invoke().Upper.ConvertTo((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(6732)));
tile.ValueChanged += new System.EventHandler(HandleTileValueChanged);
tile.ShowUnit = ResourceLookup.GetFlag(6736) != 0;
tile.IsEditable = ResourceLookup.GetFlag(6740) != 0;
SingletonHolder086.Apply(tile, new System.Drawing.Size(new System.Drawing.Point(ResourceLookup.GetFlag(6744), ResourceLookup.GetFlag(6748))));
{
int number;
if (isStart) {
ImageTile startTile = tile;
string startCaption = Converter2.Convert(StringTable.GetString(5954));
string startFormat = StringTable.GetString(5981);
number = row + ResourceLookup.GetFlag(6752);
startTile.Caption = Holder1302.Invoke(startCaption, startFormat, InstanceHolder0332.Invoke(ref number));
StaticHolder47.Apply(tile, new System.Drawing.Point(ResourceLookup.GetFlag(6756), ResourceLookup.GetFlag(6760) + ResourceLookup.GetFlag(6764) * row));
}
else {
ImageTile endTile = tile;
string endCaption = Converter2.Convert(StringTable.GetString(5988));
string endFormat = StringTable.GetString(5981);
number = row + ResourceLookup.GetFlag(6768);
endTile.Caption = Holder1302.Invoke(endCaption, endFormat, InstanceHolder0332.Invoke(ref number));
StaticHolder47.Apply(tile, new System.Drawing.Point(ResourceLookup.GetFlag(6772), ResourceLookup.GetFlag(6776) + ResourceLookup.GetFlag(6780) * row));
}
return tile;
}
}
private void BuildRowTiles() {
// The previous tiles must go first, or they would stay attached and subscribed.
RemoveRowTiles();
startTiles = new ImageTile[Holder103.Apply(countComboBox) + ResourceLookup.GetFlag(6784)];
endTiles = new ImageTile[Holder103.Apply(countComboBox) + ResourceLookup.GetFlag(6788)];
// The bound is inclusive, so each array must hold at least the combo value plus one entries.
for (int row = ResourceLookup.GetFlag(6792); row <= Holder103.Apply(countComboBox); row += ResourceLookup.GetFlag(6804)) {
startTiles[row] = CreateRowTile(row, ResourceLookup.GetFlag(6796) != 0);
endTiles[row] = CreateRowTile(row, ResourceLookup.GetFlag(6800) != 0);
startTiles[row].ValueText = pageGrid.Rows[row].Start.ToString();
endTiles[row].ValueText = pageGrid.Rows[row].End.ToString();
}
RangeAdder.Apply(InstanceHolder094.Invoke(this), startTiles);
RangeAdder.Apply(InstanceHolder094.Invoke(this), endTiles);
}
public override void BindDataSource(object model) {
// The as-cast leaves pageGrid null for a model that is not a PageGrid.
pageGrid = model as PageGrid;
}
private void MarkModified(System.EventArgs e) {
AppState.IsModified = ResourceLookup.GetFlag(6808) != 0;
}
private void HandleCountChanged(object sender, System.EventArgs e) {
// RowCount is set first so it matches the new selection before BuildRowTiles reads pageGrid.Rows.
pageGrid.RowCount = Holder103.Apply(countComboBox) + ResourceLookup.GetFlag(6812);
BuildRowTiles();
AppState.IsModified = ResourceLookup.GetFlag(6816) != 0;
}
/// <summary>
/// Rewrites the whole model, not just the changed tile; the row loop indexes both tile arrays up to
/// pageGrid.RowCount, so they must cover that count.
/// </summary>
private void HandleTileValueChanged(object sender, System.EventArgs e) {
AppState.IsModified = ResourceLookup.GetFlag(6820) != 0;
pageGrid.RowCount = Holder103.Apply(countComboBox) + ResourceLookup.GetFlag(6824);
int row = ResourceLookup.GetFlag(6828);
while (row < pageGrid.RowCount) {
pageGrid.Rows[row].Start = new ChangeNotice(startTiles[row].Value, (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(6832));
pageGrid.Rows[row].End = new ChangeNotice(endTiles[row].Value, (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(6836));
// Min and Max keep the span ordered even when an end is entered below its start.
pageGrid.Rows[row].Span.Bounds = new ItemCache<ChangeNotice>(ChangeNotice.Min(pageGrid.Rows[row].Start, pageGrid.Rows[row].End), ChangeNotice.Max(pageGrid.Rows[row].Start, pageGrid.Rows[row].End));
row += ResourceLookup.GetFlag(6840);
}
pageGrid.GaugeValue = new ChangeNotice(secondaryGauge.Value, (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(6844));
pageGrid.ContextValue = new TextValue(contextTile.Value, (TextValue.ModeKind)ResourceLookup.GetFlag(6848));
pageGrid.FirstTime = new Label2(firstTimeTile.Value, (Label2.TokenKind)ResourceLookup.GetFlag(6852));
pageGrid.SecondTime = new Label2(secondTimeTile.Value, (Label2.TokenKind)ResourceLookup.GetFlag(6856));
// Only the lower bound of the time window comes from a tile; the upper is a looked-up constant.
pageGrid.TimeWindow.Bounds = new ItemCache<Label2>(new Label2(limitTile.Value, (Label2.TokenKind)ResourceLookup.GetFlag(6860)), new Label2(ResourceLookup.GetDouble(6864), (Label2.TokenKind)ResourceLookup.GetFlag(6872)));
}
/// <summary>
/// Components is disposed only when disposing is true; Holder0172 receives disposing in both cases.
/// </summary>
protected override void Dispose(bool disposing) {
if (disposing) {
if (Components != null) {
ComponentDisposer.Apply(Components);
}
}
Holder0172.Invoke(this, disposing);
}
/// <summary>
/// Builds and places the panel, combo box and five fixed tiles, subscribing each tile to
/// HandleTileValueChanged and the combo box to HandleCountChanged.
/// </summary>
private void InitializeComponent() {
contentPanel = PanelFactory.Invoke();
secondaryGauge = new ImageTile();
countComboBox = Holder112.Invoke();
contextTile = new ImageTile();
firstTimeTile = new ImageTile();
secondTimeTile = new ImageTile();
limitTile = new ImageTile();
InstanceHolder1202.Apply(contentPanel);
InstanceHolder1202.Invoke(this);
BackgroundImageSetter.Apply(contentPanel, SingletonHolder058.Invoke());
BackgroundLayout.Apply(contentPanel, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6876));
InstanceHolder0412.Apply(InstanceHolder094.Apply(contentPanel), secondaryGauge);
InstanceHolder0412.Apply(InstanceHolder094.Apply(contentPanel), countComboBox);
InstanceHolder0412.Apply(InstanceHolder094.Apply(contentPanel), contextTile);
InstanceHolder0412.Apply(InstanceHolder094.Apply(contentPanel), firstTimeTile);
InstanceHolder0412.Apply(InstanceHolder094.Apply(contentPanel), secondTimeTile);
InstanceHolder0412.Apply(InstanceHolder094.Apply(contentPanel), limitTile);
StaticHolder47.Apply(contentPanel, new System.Drawing.Point(ResourceLookup.GetFlag(6880), ResourceLookup.GetFlag(6884)));
NameSetter.Apply(contentPanel, StringTable.GetString(6033));
SingletonHolder086.Apply(contentPanel, new System.Drawing.Size(ResourceLookup.GetFlag(6888), ResourceLookup.GetFlag(6892)));
SingletonHolder0782.Apply(contentPanel, ResourceLookup.GetFlag(6896));
secondaryGauge.AutoFit = ResourceLookup.GetFlag(6900) != 0;
InstanceHolder003.Apply(secondaryGauge, InstanceHolder115.Invoke());
BackgroundLayout.Apply(secondaryGauge, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(6904));
secondaryGauge.DecimalPlaces = ResourceLookup.GetFlag(6908);
secondaryGauge.Caption = "";
secondaryGauge.CaptionColor = SingletonHolder1172.Invoke();
secondaryGauge.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(6912), ResourceLookup.GetFlag(6916), ResourceLookup.GetFlag(6920));
StaticHolder47.Apply(secondaryGauge, new System.Drawing.Point(ResourceLookup.GetFlag(6924), ResourceLookup.GetFlag(6928)));
NameSetter.Apply(secondaryGauge, StringTable.GetString(6068));
secondaryGauge.Increment = ResourceLookup.GetDouble(6932);
secondaryGauge.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(6940);
secondaryGauge.ShowUnit = ResourceLookup.GetFlag(6944) != 0;
SingletonHolder086.Apply(secondaryGauge, new System.Drawing.Size(ResourceLookup.GetFlag(6948), ResourceLookup.GetFlag(6952)));
SingletonHolder0782.Apply(secondaryGauge, ResourceLookup.GetFlag(6956));
secondaryGauge.UnitText = StringTable.GetString(233);
secondaryGauge.UnitColor = SingletonHolder1172.Invoke();
secondaryGauge.IsEditable = ResourceLookup.GetFlag(6960) != 0;
secondaryGauge.Value = ResourceLookup.GetDouble(6964);
secondaryGauge.ValueText = StringTable.GetString(2560);
secondaryGauge.ValueChanged += new System.EventHandler(HandleTileValueChanged);
Holder119.Apply(countComboBox, FontFactory.Invoke(StringTable.GetString(2197), ResourceLookup.GetFloat(6972), (System.Drawing.FontStyle)ResourceLookup.GetFlag(6976), (System.Drawing.GraphicsUnit)ResourceLookup.GetFlag(6980), (byte)ResourceLookup.GetFlag(6984)));
SingletonHolder116.Apply(countComboBox, ResourceLookup.GetFlag(6988) != 0);
StaticHolder47.Apply(countComboBox, new System.Drawing.Point(ResourceLookup.GetFlag(6992), ResourceLookup.GetFlag(6996)));
NameSetter.Apply(countComboBox, StringTable.GetString(6091));
SingletonHolder086.Apply(countComboBox, new System.Drawing.Size(ResourceLookup.GetFlag(7000), ResourceLookup.GetFlag(7004)));
SingletonHolder0782.Apply(countComboBox, ResourceLookup.GetFlag(7008));
InstanceHolder114.Apply(countComboBox, new System.EventHandler(HandleCountChanged));
contextTile.AutoFit = ResourceLookup.GetFlag(7012) != 0;
InstanceHolder003.Apply(contextTile, InstanceHolder115.Invoke());
BackgroundLayout.Apply(contextTile, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(7016));
contextTile.DecimalPlaces = ResourceLookup.GetFlag(7020);
contextTile.Caption = "";
contextTile.CaptionColor = SingletonHolder1172.Invoke();
contextTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(7024), ResourceLookup.GetFlag(7028), ResourceLookup.GetFlag(7032));
StaticHolder47.Apply(contextTile, new System.Drawing.Point(ResourceLookup.GetFlag(7036), ResourceLookup.GetFlag(7040)));
NameSetter.Apply(contextTile, StringTable.GetString(6126));
contextTile.Increment = ResourceLookup.GetDouble(7044);
contextTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(7052);
contextTile.ShowUnit = ResourceLookup.GetFlag(7056) != 0;
SingletonHolder086.Apply(contextTile, new System.Drawing.Size(ResourceLookup.GetFlag(7060), ResourceLookup.GetFlag(7064)));
SingletonHolder0782.Apply(contextTile, ResourceLookup.GetFlag(7068));
contextTile.UnitText = StringTable.GetString(233);
contextTile.UnitColor = SingletonHolder1172.Invoke();
contextTile.IsEditable = ResourceLookup.GetFlag(7072) != 0;
contextTile.Value = ResourceLookup.GetDouble(7076);
contextTile.ValueText = StringTable.GetString(2560);
contextTile.ValueChanged += new System.EventHandler(HandleTileValueChanged);
firstTimeTile.AutoFit = ResourceLookup.GetFlag(7084) != 0;
InstanceHolder003.Apply(firstTimeTile, InstanceHolder115.Invoke());
BackgroundLayout.Apply(firstTimeTile, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(7088));
firstTimeTile.DecimalPlaces = ResourceLookup.GetFlag(7092);
firstTimeTile.Caption = "";
firstTimeTile.CaptionColor = SingletonHolder1172.Invoke();
firstTimeTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(7096), ResourceLookup.GetFlag(7100), ResourceLookup.GetFlag(7104));
StaticHolder47.Apply(firstTimeTile, new System.Drawing.Point(ResourceLookup.GetFlag(7108), ResourceLookup.GetFlag(7112)));
NameSetter.Apply(firstTimeTile, StringTable.GetString(6143));
firstTimeTile.Increment = ResourceLookup.GetDouble(7116);
firstTimeTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(7124);
firstTimeTile.ShowUnit = ResourceLookup.GetFlag(7128) != 0;
SingletonHolder086.Apply(firstTimeTile, new System.Drawing.Size(ResourceLookup.GetFlag(7132), ResourceLookup.GetFlag(7136)));
SingletonHolder0782.Apply(firstTimeTile, ResourceLookup.GetFlag(7140));
firstTimeTile.UnitText = StringTable.GetString(233);
firstTimeTile.UnitColor = SingletonHolder1172.Invoke();
firstTimeTile.IsEditable = ResourceLookup.GetFlag(7144) != 0;
firstTimeTile.Value = ResourceLookup.GetDouble(7148);
firstTimeTile.ValueText = StringTable.GetString(2560);
firstTimeTile.ValueChanged += new System.EventHandler(HandleTileValueChanged);
secondTimeTile.AutoFit = ResourceLookup.GetFlag(7156) != 0;
InstanceHolder003.Apply(secondTimeTile, InstanceHolder115.Invoke());
BackgroundLayout.Apply(secondTimeTile, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(7160));
secondTimeTile.DecimalPlaces = ResourceLookup.GetFlag(7164);
secondTimeTile.Caption = "";
secondTimeTile.CaptionColor = SingletonHolder1172.Invoke();
secondTimeTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(7168), ResourceLookup.GetFlag(7172), ResourceLookup.GetFlag(7176));
StaticHolder47.Apply(secondTimeTile, new System.Drawing.Point(ResourceLookup.GetFlag(7180), ResourceLookup.GetFlag(7184)));
NameSetter.Apply(secondTimeTile, StringTable.GetString(1676));
secondTimeTile.Increment = ResourceLookup.GetDouble(7188);
secondTimeTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(7196);
secondTimeTile.ShowUnit = ResourceLookup.GetFlag(7200) != 0;
SingletonHolder086.Apply(secondTimeTile, new System.Drawing.Size(ResourceLookup.GetFlag(7204), ResourceLookup.GetFlag(7208)));
SingletonHolder0782.Apply(secondTimeTile, ResourceLookup.GetFlag(7212));
secondTimeTile.UnitText = StringTable.GetString(233);
secondTimeTile.UnitColor = SingletonHolder1172.Invoke();
secondTimeTile.IsEditable = ResourceLookup.GetFlag(7216) != 0;
secondTimeTile.Value = ResourceLookup.GetDouble(7220);
secondTimeTile.ValueText = StringTable.GetString(2560);
secondTimeTile.ValueChanged += new System.EventHandler(HandleTileValueChanged);
limitTile.AutoFit = ResourceLookup.GetFlag(7228) != 0;
InstanceHolder003.Apply(limitTile, InstanceHolder115.Invoke());
BackgroundLayout.Apply(limitTile, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(7232));
limitTile.DecimalPlaces = ResourceLookup.GetFlag(7236);
limitTile.Caption = "";
limitTile.CaptionColor = SingletonHolder1172.Invoke();
limitTile.ValueColor = InstanceHolder136.Invoke(ResourceLookup.GetFlag(7240), ResourceLookup.GetFlag(7244), ResourceLookup.GetFlag(7248));
StaticHolder47.Apply(limitTile, new System.Drawing.Point(ResourceLookup.GetFlag(7252), ResourceLookup.GetFlag(7256)));
NameSetter.Apply(limitTile, StringTable.GetString(6170));
limitTile.Increment = ResourceLookup.GetDouble(7260);
limitTile.Alignment = (ImageTile.ImageAlignment)ResourceLookup.GetFlag(7268);
limitTile.ShowUnit = ResourceLookup.GetFlag(7272) != 0;
SingletonHolder086.Apply(limitTile, new System.Drawing.Size(ResourceLookup.GetFlag(7276), ResourceLookup.GetFlag(7280)));
SingletonHolder0782.Apply(limitTile, ResourceLookup.GetFlag(7284));
limitTile.UnitText = StringTable.GetString(233);
limitTile.UnitColor = SingletonHolder1172.Invoke();
limitTile.IsEditable = ResourceLookup.GetFlag(7288) != 0;
limitTile.Value = ResourceLookup.GetDouble(7292);
limitTile.ValueText = StringTable.GetString(2560);
limitTile.ValueChanged += new System.EventHandler(HandleTileValueChanged);
Holder1282.Invoke(this, new System.Drawing.SizeF(ResourceLookup.GetFloat(7300), ResourceLookup.GetFloat(7304)));
AutoScaleModeSetter.Invoke(this, (System.Windows.Forms.AutoScaleMode)ResourceLookup.GetFlag(7308));
InstanceHolder003.Apply(this, WhiteColor.Invoke());
InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), contentPanel);
NameSetter.Invoke(this, StringTable.GetString(6203));
SingletonHolder086.Invoke(this, new System.Drawing.Size(ResourceLookup.GetFlag(7312), ResourceLookup.GetFlag(7316)));
LayoutResumer.Apply(contentPanel, ResourceLookup.GetFlag(7320) != 0);
LayoutResumer.Invoke(this, ResourceLookup.GetFlag(7324) != 0);
}
}
}

/*
 * Fills the form's text boxes, labels, preview images and level indicator from the active
 * session's configuration in one pass, choosing between placeholder strings and live values by
 * ActiveSession.IsActive. RefreshFormLabels copies ActiveSession.Configuration into the
 * configSource field and then works in a fixed order: header boxes, their colors, preview images,
 * measurement labels, per-status label colors, the dataSource indicator, and finally the
 * device-dependent color of labelE and labelB. Text goes through InstanceHolder0832.SetText and
 * colors through InstanceHolder1002.SetColor, with strings from StringTable and integer arguments
 * from ResourceLookup. AppState.IsEnabled and its mode flags decide which channel, flow or return
 * values are shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm6 : BaseForm
	{
		/// <summary>
		/// Rebuilds every label from the current configuration and does nothing when the session
		/// has no configuration. All work sits in one try block with an empty catch, so an
		/// exception in any step ends the refresh there. Controls later in the order keep whatever
		/// they showed before, and the caller is not told.
		/// </summary>
		private void RefreshFormLabels()
		{
			// configSource is a field, so the configuration read here stays visible to other
			// members of the form after this method returns. It is overwritten even when the new
			// value is null.
			configSource = ActiveSession.Configuration;
			if (configSource != null)
			{
				try
				{
					// num is needed as a variable because Format takes its value by ref. A
					// property such as Header.Number cannot be passed by ref, so each number is
					// copied into num first.
					Color color;
					uint num;
					if (!ActiveSession.IsActive)
					{
						// With no active session every header box gets the same placeholder.
						// fieldBoxC is then set a second time with a different string, and that
						// second text is what remains.
						InstanceHolder0832.SetText(fieldBoxA, StringTable.GetString(12501));
						InstanceHolder0832.SetText(fieldBoxC, StringTable.GetString(12501));
						InstanceHolder0832.SetText(fieldBoxB, StringTable.GetString(12501));
						InstanceHolder0832.SetText(pathBox, StringTable.GetString(12501));
						InstanceHolder0832.SetText(detailsBox, StringTable.GetString(12501));
						InstanceHolder0832.SetText(searchBox, StringTable.GetString(12501));
						InstanceHolder0832.SetText(fieldBoxC, StringTable.GetString(44701));
					}
					else
					{
						InstanceHolder0832.SetText(fieldBoxA, configSource.Header.Title);
						num = configSource.Header.Number;
						InstanceHolder0832.SetText(fieldBoxC, InstanceHolder100.Format(ref num, StringTable.GetString(25350)));
						InstanceHolder0832.SetText(fieldBoxB, configSource.Header.Model);
						InstanceHolder0832.SetText(pathBox, configSource.Header.FilePath);
						InstanceHolder0832.SetText(detailsBox, configSource.Header.Description);
						InstanceHolder0832.SetText(searchBox, configSource.Header.Keyword);
						// This licensing-dependent color for detailsBox is set again by the shared
						// color lines below. The later color is therefore the one detailsBox ends
						// up with.
						InstanceHolder1002.SetColor(detailsBox, Licensing.IsLicensed() ? SingletonHolder1172.GetColor() : SingletonHolder122.GetColor());
						num = configSource.Header.Number;
						InstanceHolder0832.SetText(fieldBoxC, InstanceHolder100.Format(ref num, StringTable.GetString(25350)));
					}
					// While a session is active the header boxes take InactiveColor; otherwise
					// they take ActiveColor. commentBox follows the same rule further down.
					InstanceHolder1002.SetColor(fieldBoxA, ActiveSession.IsActive ? InactiveColor : ActiveColor);
					InstanceHolder1002.SetColor(fieldBoxC, ActiveSession.IsActive ? InactiveColor : ActiveColor);
					InstanceHolder1002.SetColor(fieldBoxB, ActiveSession.IsActive ? InactiveColor : ActiveColor);
					InstanceHolder1002.SetColor(pathBox, ActiveSession.IsActive ? InactiveColor : ActiveColor);
					InstanceHolder1002.SetColor(detailsBox, ActiveSession.IsActive ? InactiveColor : ActiveColor);
					InstanceHolder1002.SetColor(searchBox, ActiveSession.IsActive ? InactiveColor : ActiveColor);
					InstanceHolder1002.SetColor(detailsBox, ActiveSession.IsActive ? InactiveColor : ActiveColor);
					// fieldBoxC is recolored after the shared lines. It ends up InactiveColor only
					// when the product is licensed and the session is active, so an unlicensed
					// active session shows it in ActiveColor.
					TextBox textBox = fieldBoxC;
					Color textBoxColor = (Licensing.IsLicensed() && ActiveSession.IsActive) ? InactiveColor : ActiveColor;
					InstanceHolder1002.SetColor(textBox, textBoxColor);
					// Without a session each preview control gets a fixed mode read from
					// ResourceLookup. With a session, every control but thumbnailD picks between
					// two resource modes by an entry in configSource.Results.Passed.
					if (!ActiveSession.IsActive)
					{
						InstanceHolder0832.SetText(commentBox, Converter2.Translate(StringTable.GetString(44708)));
						ApplyPreviewMode(iconOne, ResourceLookup.GetFlag(51864));
						ApplyPreviewMode(iconFour, ResourceLookup.GetFlag(51868));
						ApplyPreviewMode(iconSix, ResourceLookup.GetFlag(51872));
						ApplyPreviewMode(iconThree, ResourceLookup.GetFlag(51876));
						ApplyPreviewMode(thumbnailC, ResourceLookup.GetFlag(51880));
						ApplyPreviewMode(iconFive, ResourceLookup.GetFlag(51884));
						ApplyPreviewMode(iconTwo, ResourceLookup.GetFlag(51888));
						ApplyPreviewMode(thumbnailA, ResourceLookup.GetFlag(51892));
						ApplyPreviewMode(thumbnailB, ResourceLookup.GetFlag(51896));
						ApplyPreviewMode(buttonIconB, ResourceLookup.GetFlag(51900));
						ApplyPreviewMode(buttonIcon, ResourceLookup.GetFlag(51904));
						ApplyPreviewMode(thumbnailD, ResourceLookup.GetFlag(51908));
					}
					else
					{
						InstanceHolder0832.SetText(commentBox, configSource.Status.Comment);
						// Each line reads one Passed index from ResourceLookup. A true entry
						// selects the first of the two following resource values and a false entry
						// selects the second. thumbnailD instead switches on Status.DetailB.
						ApplyPreviewMode(iconOne, configSource.Results.Passed[ResourceLookup.GetFlag(51912)] ? ResourceLookup.GetFlag(51920) : ResourceLookup.GetFlag(51916));
						ApplyPreviewMode(iconFour, configSource.Results.Passed[ResourceLookup.GetFlag(51924)] ? ResourceLookup.GetFlag(51932) : ResourceLookup.GetFlag(51928));
						ApplyPreviewMode(iconSix, configSource.Results.Passed[ResourceLookup.GetFlag(51936)] ? ResourceLookup.GetFlag(51944) : ResourceLookup.GetFlag(51940));
						ApplyPreviewMode(iconThree, configSource.Results.Passed[ResourceLookup.GetFlag(51948)] ? ResourceLookup.GetFlag(51956) : ResourceLookup.GetFlag(51952));
						ApplyPreviewMode(thumbnailC, configSource.Results.Passed[ResourceLookup.GetFlag(51960)] ? ResourceLookup.GetFlag(51968) : ResourceLookup.GetFlag(51964));
						ApplyPreviewMode(iconFive, configSource.Results.Passed[ResourceLookup.GetFlag(51972)] ? ResourceLookup.GetFlag(51980) : ResourceLookup.GetFlag(51976));
						ApplyPreviewMode(iconTwo, configSource.Results.Passed[ResourceLookup.GetFlag(51984)] ? ResourceLookup.GetFlag(51992) : ResourceLookup.GetFlag(51988));
						ApplyPreviewMode(thumbnailA, configSource.Results.Passed[ResourceLookup.GetFlag(51996)] ? ResourceLookup.GetFlag(52004) : ResourceLookup.GetFlag(52000));
						ApplyPreviewMode(thumbnailB, configSource.Results.Passed[ResourceLookup.GetFlag(52008)] ? ResourceLookup.GetFlag(52016) : ResourceLookup.GetFlag(52012));
						ApplyPreviewMode(buttonIconB, configSource.Results.Passed[ResourceLookup.GetFlag(52020)] ? ResourceLookup.GetFlag(52028) : ResourceLookup.GetFlag(52024));
						ApplyPreviewMode(buttonIcon, configSource.Results.Passed[ResourceLookup.GetFlag(52032)] ? ResourceLookup.GetFlag(52040) : ResourceLookup.GetFlag(52036));
						ApplyPreviewMode(thumbnailD, configSource.Status.DetailB ? ResourceLookup.GetFlag(52048) : ResourceLookup.GetFlag(52044));
					}
					InstanceHolder1002.SetColor(commentBox, ActiveSession.IsActive ? InactiveColor : ActiveColor);
					if (!ActiveSession.IsActive)
					{
						// Placeholder texts for the measurement labels. Several labels share a
						// string id, so they read the same while no session is active.
						InstanceHolder0832.SetText(labelE, StringTable.GetString(44755));
						InstanceHolder0832.SetText(labelD, StringTable.GetString(44760));
						InstanceHolder0832.SetText(labelF, StringTable.GetString(44760));
						InstanceHolder0832.SetText(labelL, StringTable.GetString(44771));
						InstanceHolder0832.SetText(detailLabelJ, StringTable.GetString(23022));
						InstanceHolder0832.SetText(labelH, StringTable.GetString(44780));
						InstanceHolder0832.SetText(buttonLabelP, StringTable.GetString(44780));
						InstanceHolder0832.SetText(buttonLabelS, StringTable.GetString(44771));
						InstanceHolder0832.SetText(detailLabelO, StringTable.GetString(44771));
						InstanceHolder0832.SetText(buttonLabelY, StringTable.GetString(44771));
						InstanceHolder0832.SetText(detailLabelP, StringTable.GetString(44771));
						InstanceHolder0832.SetText(buttonLabelK, StringTable.GetString(44771));
						InstanceHolder0832.SetText(detailLabelQ, StringTable.GetString(44791));
						InstanceHolder0832.SetText(buttonLabelV, StringTable.GetString(44791));
						InstanceHolder0832.SetText(labelJ, StringTable.GetString(44802));
						InstanceHolder0832.SetText(detailLabelS, StringTable.GetString(44791));
						InstanceHolder0832.SetText(detailLabelW, StringTable.GetString(23022));
						InstanceHolder0832.SetText(detailLabelX, StringTable.GetString(44771));
						InstanceHolder0832.SetText(detailLabelY, StringTable.GetString(44815));
						InstanceHolder0832.SetText(buttonLabelZ, StringTable.GetString(44815));
					}
					else
					{
						// Copied into num for the same by-ref reason as the header number, then
						// formatted with a StringTable pattern.
						num = configSource.Counters.Total;
						InstanceHolder0832.SetText(labelE, InstanceHolder100.Format(ref num, StringTable.GetString(1240)));
						InstanceHolder0832.SetText(labelD, configSource.PrimaryUnit.Setting.ToText(ResourceLookup.GetFlag(52052)));
						InstanceHolder0832.SetText(labelF, configSource.SecondaryUnit.Setting.ToText(ResourceLookup.GetFlag(52056)));
						InstanceHolder0832.SetText(labelL, configSource.Supply.Level.ToText(ResourceLookup.GetFlag(52060)));
						InstanceHolder0832.SetText(detailLabelJ, configSource.Timing.Interval.ToText(ResourceLookup.GetFlag(52064)));
						InstanceHolder0832.SetText(labelH, configSource.Parameters.Rate.ToText(ResourceLookup.GetFlag(52068)));
						// Visibility of buttonLabelQ and buttonLabelP compares IsPrimaryMode,
						// turned into 1 or 0, with values from ResourceLookup. Which label appears
						// in each mode is therefore set by the resource table rather than by this
						// code.
						if (AppState.IsEnabled)
						{
							SingletonHolder0912.SetVisible(buttonLabelQ, (AppState.IsPrimaryMode ? 1 : 0) == ResourceLookup.GetFlag(52072));
							SingletonHolder0912.SetVisible(buttonLabelP, (AppState.IsPrimaryMode ? 1 : 0) == ResourceLookup.GetFlag(52076));
							// In primary mode buttonLabelP shows a fixed string. Otherwise it
							// shows one channel value, formatted with a ResourceLookup argument.
							InstanceHolder0832.SetText(buttonLabelP, !AppState.IsPrimaryMode ? configSource.Channels[ResourceLookup.GetFlag(52080)].Value.ToText(ResourceLookup.GetFlag(52084)) : StringTable.GetString(44828));
						}
						else
						{
							// With AppState disabled, both visibilities come from resource values
							// tested against zero. buttonLabelP gets the fixed string that is also
							// used for the four mode-dependent labels further down.
							SingletonHolder0912.SetVisible(buttonLabelQ, ResourceLookup.GetFlag(52088) != 0);
							SingletonHolder0912.SetVisible(buttonLabelP, ResourceLookup.GetFlag(52092) != 0);
							InstanceHolder0832.SetText(buttonLabelP, StringTable.GetString(44835));
						}
						InstanceHolder0832.SetText(buttonLabelS, configSource.Parameters.Period.ToText(ResourceLookup.GetFlag(52096)));
						InstanceHolder0832.SetText(detailLabelO, configSource.Setup.Mode.ToText(ResourceLookup.GetFlag(52100)));
						InstanceHolder0832.SetText(buttonLabelY, configSource.Parameters.Limit.ToText(ResourceLookup.GetFlag(52104)));
						InstanceHolder0832.SetText(detailLabelP, configSource.Parameters.Option.ToText(ResourceLookup.GetFlag(52108)));
						InstanceHolder0832.SetText(buttonLabelK, configSource.Setup.Type.ToText(ResourceLookup.GetFlag(52112)));
						// The position is built from a configuration entry and a ServiceConfig
						// default. If it is at least a threshold Location made from a resource
						// number and unit, a fixed string replaces the formatted value; otherwise
						// the location's own text is shown.
						Location location = App.Location.Create(configSource.Parameters.Positions[ResourceLookup.GetFlag(52116)], ServiceConfig.Defaults[ResourceLookup.GetFlag(52120)]);
						InstanceHolder0832.SetText(detailLabelQ, App.Location.IsAtLeast(location, new Location(ResourceLookup.GetNumber(52124), (Location.Unit)ResourceLookup.GetFlag(52132))) ? StringTable.GetString(13355) : location.ToText(ResourceLookup.GetFlag(52136)));
						// location is reused for the second position, which feeds buttonLabelV
						// with its own indices, threshold and format argument.
						location = App.Location.Create(configSource.Parameters.Positions[ResourceLookup.GetFlag(52140)], ServiceConfig.Defaults[ResourceLookup.GetFlag(52144)]);
						InstanceHolder0832.SetText(buttonLabelV, App.Location.IsAtLeast(location, new Location(ResourceLookup.GetNumber(52148), (Location.Unit)ResourceLookup.GetFlag(52156))) ? StringTable.GetString(13355) : location.ToText(ResourceLookup.GetFlag(52160)));
						InstanceHolder0832.SetText(detailLabelW, configSource.Parameters.Ranges[ResourceLookup.GetFlag(52164)].ToText(ResourceLookup.GetFlag(52168)));
						InstanceHolder0832.SetText(detailLabelX, configSource.Parameters.Size.ToText(ResourceLookup.GetFlag(52172)));
						// detailLabelY and buttonLabelZ are formatted with a unit cast from a
						// resource value, plus further resource arguments, instead of ToText.
						InstanceHolder0832.SetText(detailLabelY, configSource.Setup.Range.FormatAs((RangeItem.Unit)ResourceLookup.GetFlag(52176), ResourceLookup.GetNumber(52180), ResourceLookup.GetFlag(52188)));
						InstanceHolder0832.SetText(buttonLabelZ, configSource.Measurement.Selection.FormatAs((ChoiceItem.Unit)ResourceLookup.GetFlag(52192), ResourceLookup.GetFlag(52196)));
						if (AppState.IsEnabled)
						{
							// When either the primary or the secondary mode is on, labelK and
							// labelJ describe a return entry. When neither is on, they describe a
							// flow entry.
							InstanceHolder0832.SetText(labelK, Formatter.Format(Converter2.Translate((AppState.IsPrimaryMode || AppState.IsSecondaryMode) ? StringTable.GetString(44322) : StringTable.GetString(43588)), StringTable.GetString(44015)));
							InstanceHolder0832.SetText(labelJ, (!AppState.IsPrimaryMode && !AppState.IsSecondaryMode) ? configSource.Parameters.Flows[ResourceLookup.GetFlag(52200)].ToText(ResourceLookup.GetFlag(52204)) : configSource.Parameters.Returns[ResourceLookup.GetFlag(52208)].ToText(ResourceLookup.GetFlag(52212)));
							// detailLabelR and detailLabelS are cleared to empty strings when
							// neither mode is on, so only two of the four labels carry text then.
							InstanceHolder0832.SetText(detailLabelR, (!AppState.IsPrimaryMode && !AppState.IsSecondaryMode) ? "" : Formatter.Format(Converter2.Translate(StringTable.GetString(44322)), StringTable.GetString(44078)));
							InstanceHolder0832.SetText(detailLabelS, (!AppState.IsPrimaryMode && !AppState.IsSecondaryMode) ? "" : configSource.Parameters.Returns[ResourceLookup.GetFlag(52216)].ToText(ResourceLookup.GetFlag(52220)));
						}
						else
						{
							// With AppState disabled, all four mode-dependent labels show the same
							// fixed string.
							InstanceHolder0832.SetText(labelK, StringTable.GetString(44835));
							InstanceHolder0832.SetText(labelJ, StringTable.GetString(44835));
							InstanceHolder0832.SetText(detailLabelR, StringTable.GetString(44835));
							InstanceHolder0832.SetText(detailLabelS, StringTable.GetString(44835));
						}
					}
					// Status colors are applied whether or not a session is active. Most labels
					// turn defaultHighlight only when their status flag is false and the session
					// is active, and use ActiveColor otherwise. For example, DetailG false with an
					// active session gives defaultHighlight, while any inactive session gives
					// ActiveColor.
					InstanceHolder1002.SetColor(detailLabelG, (!configSource.Status.DetailG && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(detailLabelF, (!configSource.Status.DetailF && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					// Written as (flag || !active) ? ActiveColor : defaultHighlight, this is the
					// same rule as its neighbours: it highlights only when DetailD is false and
					// the session is active.
					InstanceHolder1002.SetColor(detailLabelD, (configSource.Status.DetailD || !ActiveSession.IsActive) ? ActiveColor : defaultHighlight);
					InstanceHolder1002.SetColor(buttonLabelN, (!configSource.Status.ButtonN && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(buttonLabelO, (!configSource.Status.DetailO && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(buttonLabelM, (!configSource.Status.ButtonM && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(buttonLabelJ, (!configSource.Status.ButtonJ && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(detailLabelE, (!configSource.Status.DetailE && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(detailLabelC, (!configSource.Status.DetailC && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(detailLabelB, (!configSource.Status.DetailB && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(detailLabelA, (!configSource.Status.DetailA && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(detailLabelH, (!configSource.Status.DetailH && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					// detailLabelI takes the opposite test. It is highlighted when DetailI is true
					// and the session is active.
					Label label3 = detailLabelI;
					Color label3Color = (configSource.Status.DetailI && ActiveSession.IsActive) ? defaultHighlight : ActiveColor;
					InstanceHolder1002.SetColor(label3, label3Color);
					InstanceHolder1002.SetColor(detailLabelAa, (configSource.Status.DetailAa || !ActiveSession.IsActive) ? ActiveColor : defaultHighlight);
					InstanceHolder1002.SetColor(detailLabelZ, (!configSource.Status.DetailZ && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(buttonLabelE, (!configSource.Status.ButtonE && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(buttonLabelR, (!configSource.Status.ButtonR && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					InstanceHolder1002.SetColor(buttonLabelW, (!configSource.Status.ButtonW && ActiveSession.IsActive) ? defaultHighlight : ActiveColor);
					Label label = buttonLabelB;
					Label label2 = buttonLabelA;
					// buttonLabelA and buttonLabelB share one color. It is InactiveColor only
					// while the session is active and defaultThemeOptions is not ready.
					Color buttonColor = (!defaultThemeOptions.IsReady && ActiveSession.IsActive) ? InactiveColor : ActiveColor;
					InstanceHolder1002.SetColor(label2, buttonColor);
					InstanceHolder1002.SetColor(label, buttonColor);
					if (!ActiveSession.IsActive)
					{
						// With no session the indicator resets to white with a resource-defined
						// level, and buttonLabelA and buttonLabelH show the same placeholder.
						dataSource.IndicatorColor = WhiteColor.GetColor();
						dataSource.Level = ResourceLookup.GetFlag(52224);
						InstanceHolder0832.SetText(buttonLabelA, StringTable.GetString(44844));
						InstanceHolder0832.SetText(buttonLabelH, StringTable.GetString(44844));
					}
					else
					{
						// The indicator is highlightColor when the reading is at least
						// itemStore.LowerLimit and at most itemStore.UpperLimit, and accentColor
						// otherwise.
						dataSource.IndicatorColor = (Frame.IsAtLeast(configSource.Measurement.Reading, itemStore.LowerLimit) && Frame.IsAtMost(configSource.Measurement.Reading, itemStore.UpperLimit)) ? highlightColor : accentColor;
						// Level is the reading converted into a unit chosen by ResourceLookup and
						// multiplied by a resource number. For example, a reading of 2.5 in that
						// unit with a factor of 10 passes 25.0 to ToInt.
						dataSource.Level = SingletonHolder0932.ToInt(configSource.Measurement.Reading.ValueIn((Frame.Unit)ResourceLookup.GetFlag(52228)) * ResourceLookup.GetNumber(52232));
						InstanceHolder0832.SetText(buttonLabelA, defaultThemeOptions.Elapsed.FormatAs((Quantity.QuantityUnit)ResourceLookup.GetFlag(52240), ResourceLookup.GetFlag(52244)));
						// Both helpers run only in the active branch, after the indicator color
						// and level have been set, so they see the refreshed dataSource values.
						UpdateLabelColors();
						UpdateStatusLabel();
					}
					if (AppState.IsEnabled)
					{
						// With AppState enabled, labelE and labelB become InactiveColor only when
						// settings contains the current device id and the session is active.
						// Otherwise they take ActiveColor.
						color = (!settings.Contains(AppState.Device.Id) || !ActiveSession.IsActive) ? ActiveColor : InactiveColor;
					}
					else
					{
						color = ActiveColor;
					}
					// Only labelE's color changes here; its text set earlier stays as it is.
					InstanceHolder1002.SetColor(labelE, color);
					InstanceHolder1002.SetColor(labelB, color);
				}
				catch
				{
				}
			}
		}
	}
}

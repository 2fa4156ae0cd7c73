/*
 * Builds the form's content area and configures its input controls in one pass. Nineteen children
 * go into the collection returned for contentPanel, then a ControlWrapper over that panel is
 * created and attached, and only after that are the fields set up. Each field gets a descriptor,
 * and most get integer flags, a caption, an order and a min/max pair, all read from ResourceLookup
 * by numeric key. startDateBox, endDateBox, codeBox, previewBinding, amountBox, selectionSource
 * and imageBinding share HandleValueChanged through ValueChanged, and the choices bar reaches the
 * same handler through SelectionChanged.
 */
namespace App {
    public sealed partial class MainForm2 : BaseForm {
        /// <summary>
        /// Runs the whole setup in a fixed order: children are added, then binder is created and
        /// attached, then each field is configured, with the header buttons last.
        /// </summary>
        void InitializeControls()
        {
            (InstanceHolder094.Get(contentPanel)).Add(new HeaderPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new StatusPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new MainForm5());
            (InstanceHolder094.Get(contentPanel)).Add(new DashboardPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new TrendPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new SummaryPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new HistoryPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new PlayerControl());
            (InstanceHolder094.Get(contentPanel)).Add(new PlotForm());
            (InstanceHolder094.Get(contentPanel)).Add(new ReportPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new SettingsPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new AlarmPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new DetailPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new ToolPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new InfoPanel());
            (InstanceHolder094.Get(contentPanel)).Add(new FooterPanel());
            (InstanceHolder094.Get(contentPanel)).Add(subForm);
            (InstanceHolder094.Get(contentPanel)).Add(sidePanel);
            (InstanceHolder094.Get(contentPanel)).Add(bottomPanel);
            // binder is created and attached only after all nineteen children have been added to
            // contentPanel's collection.
            binder=new ControlWrapper(contentPanel);
            binder.Attach();
            nameBox.Descriptor=TextDescriptor.Instance;
            // Each boolean property is set by testing a looked-up integer against zero, so any
            // nonzero value means true.
            nameBox.IsRequired = ResourceLookup.GetFlag(63520) != 0;
            nameBox.IsReadOnly = ResourceLookup.GetFlag(63524) != 0;
            primaryGauge.Descriptor=GaugeDescriptor.Instance;
            primaryGauge.IsRequired = ResourceLookup.GetFlag(63528) != 0;
            primaryGauge.IsReadOnly = ResourceLookup.GetFlag(63532) != 0;
            startDateBox.Descriptor=TextDescriptor.Instance;
            startDateBox.ValueChanged+=HandleValueChanged;
            startDateBox.IsRequired = ResourceLookup.GetFlag(63536) != 0;
            // The looked-up integer is cast to ChangeNotice.ChangeKind, and the text for that kind
            // becomes the caption.
            startDateBox.Caption = ChangeNotice.GetText((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(63540));
            startDateBox.Order = ResourceLookup.GetFlag(63544);
            // Minimum and maximum each use their own lookup key to pick a kind, read that kind's
            // value from PressureRangeReader's Minimum or Maximum, and pass it through
            // Holder051.Resolve before both are stored in one ItemCache<double>.
            startDateBox.Limits =new ItemCache<double>(Holder051.Resolve(PressureRangeReader.Resolve().Minimum.ValueFor((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(63548))),Holder051.Resolve(PressureRangeReader.Resolve().Maximum.ValueFor((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(63552))));
            // endDateBox, codeBox and previewBinding use Label2 token kinds for captions and read
            // their limits from InstanceHolder0762 instead of PressureRangeReader.
            endDateBox.Descriptor=EndDateDescriptor.Instance;
            endDateBox.AllowEmpty = ResourceLookup.GetFlag(63556) != 0;
            endDateBox.ValueChanged+=HandleValueChanged;
            endDateBox.IsRequired = ResourceLookup.GetFlag(63560) != 0;
            endDateBox.Caption = Label2.GetText((Label2.TokenKind)ResourceLookup.GetFlag(63564));
            endDateBox.Order = ResourceLookup.GetFlag(63568);
            endDateBox.Limits =new ItemCache<double>(Holder051.Resolve(InstanceHolder0762.Resolve().Minimum.ValueFor((Label2.TokenKind)ResourceLookup.GetFlag(63572))),Holder051.Resolve(InstanceHolder0762.Resolve().Maximum.ValueFor((Label2.TokenKind)ResourceLookup.GetFlag(63576))));
            // This second lookup sets AllowEmpty again, and the value it yields replaces the one
            // assigned above.
            endDateBox.AllowEmpty = ResourceLookup.GetFlag(63580) != 0;
            codeBox.Descriptor=CodeDescriptor.Instance;
            codeBox.AllowEmpty = ResourceLookup.GetFlag(63584) != 0;
            codeBox.ValueChanged+=HandleValueChanged;
            codeBox.IsRequired = ResourceLookup.GetFlag(63588) != 0;
            codeBox.Caption = Label2.GetText((Label2.TokenKind)ResourceLookup.GetFlag(63592));
            codeBox.Order = ResourceLookup.GetFlag(63596);
            codeBox.Limits =new ItemCache<double>(Holder051.Resolve(InstanceHolder0762.Resolve().Minimum.ValueFor((Label2.TokenKind)ResourceLookup.GetFlag(63600))),Holder051.Resolve(InstanceHolder0762.Resolve().Maximum.ValueFor((Label2.TokenKind)ResourceLookup.GetFlag(63604))));
            // AllowEmpty is assigned twice for codeBox as well, and this later lookup decides the
            // final value.
            codeBox.AllowEmpty = ResourceLookup.GetFlag(63608) != 0;
            previewBinding.Descriptor=PreviewDescriptor.Instance;
            previewBinding.AllowEmpty = ResourceLookup.GetFlag(63612) != 0;
            previewBinding.ValueChanged+=HandleValueChanged;
            previewBinding.IsRequired = ResourceLookup.GetFlag(63616) != 0;
            previewBinding.Caption = Label2.GetText((Label2.TokenKind)ResourceLookup.GetFlag(63620));
            previewBinding.Order = ResourceLookup.GetFlag(63624);
            previewBinding.Limits =new ItemCache<double>(Holder051.Resolve(InstanceHolder0762.Resolve().Minimum.ValueFor((Label2.TokenKind)ResourceLookup.GetFlag(63628))),Holder051.Resolve(InstanceHolder0762.Resolve().Maximum.ValueFor((Label2.TokenKind)ResourceLookup.GetFlag(63632))));
            // previewBinding follows the same pattern, with this lookup giving the AllowEmpty
            // value that remains.
            previewBinding.AllowEmpty = ResourceLookup.GetFlag(63636) != 0;
            amountBox.Descriptor=FallbackMode.Instance;
            amountBox.ValueChanged+=HandleValueChanged;
            amountBox.IsRequired = ResourceLookup.GetFlag(63640) != 0;
            amountBox.Caption = Label2.GetText((Label2.TokenKind)ResourceLookup.GetFlag(63644));
            amountBox.Order = ResourceLookup.GetFlag(63648);
            // amountBox uses the same Label2 kinds but takes its range from Holder1022.
            amountBox.Limits =new ItemCache<double>(Holder051.Resolve(Holder1022.Resolve().Minimum.ValueFor((Label2.TokenKind)ResourceLookup.GetFlag(63652))),Holder051.Resolve(Holder1022.Resolve().Maximum.ValueFor((Label2.TokenKind)ResourceLookup.GetFlag(63656))));
            selectionSource.Descriptor=SelectionDescriptor.Instance;
            selectionSource.ValueChanged+=HandleValueChanged;
            selectionSource.IsRequired = ResourceLookup.GetFlag(63660) != 0;
            selectionSource.Caption = TextValue.GetText((TextValue.ModeKind)ResourceLookup.GetFlag(63664));
            selectionSource.Order = ResourceLookup.GetFlag(63668);
            // selectionSource takes captions and range kinds from TextValue.ModeKind and its
            // limits from SelectionConfig.
            selectionSource.Limits =new ItemCache<double>(Holder051.Resolve(SelectionConfig.Resolve().Minimum.ValueFor((TextValue.ModeKind)ResourceLookup.GetFlag(63672))),Holder051.Resolve(SelectionConfig.Resolve().Maximum.ValueFor((TextValue.ModeKind)ResourceLookup.GetFlag(63676))));
            choices.Descriptor=ChoicesDescriptor.Instance;
            // choices raises SelectionChanged rather than ValueChanged, and it is routed to the
            // same HandleValueChanged handler as the fields.
            choices.SelectionChanged+=HandleValueChanged;
            (InstanceHolder141.Get(choices)).Add(SourceAccessor.Get(selectionSource));
            (ChoiceAccessor.Get(choices)).Add(InstanceHolder1012.Get(selectionSource));
            (Holder036.Get(choices)).Add(InstanceHolder059.Get(selectionSource));
            (Holder083.Get(choices)).Add(SingletonHolder144.Get(selectionSource));
            // The unit text is stored on choices and read back into unit, which every label below
            // is formatted with.
            choices.Unit = TextValue.GetText((TextValue.ModeKind)ResourceLookup.GetFlag(63680));
            var unit=choices.Unit;
            // The labels are assigned through the ButtonBar type of choices.
            ButtonBar bar=choices;
            // The array length and the four indexes written below all come from lookups, so each
            // index has to fall inside that length or the assignment throws
            // IndexOutOfRangeException.
            string[] labels=new string[ResourceLookup.GetFlag(63684)];
            // Each label is a StringTable string run through Formatter.Resolve together with the
            // unit text.
            labels[ResourceLookup.GetFlag(63688)]=Formatter.Resolve(StringTable.GetString(1615),unit);
            labels[ResourceLookup.GetFlag(63692)]=Formatter.Resolve(StringTable.GetString(1626),unit);
            labels[ResourceLookup.GetFlag(63696)]=Formatter.Resolve(StringTable.GetString(1637),unit);
            labels[ResourceLookup.GetFlag(63700)]=Formatter.Resolve(StringTable.GetString(1646),unit);
            // Four slots of labels are assigned before the array is handed to the bar, and any
            // other slots stay null.
            bar.Items=labels;
            imageBinding.Descriptor=ContentMode.Instance;
            imageBinding.ValueChanged+=HandleValueChanged;
            imageBinding.IsRequired = ResourceLookup.GetFlag(63704) != 0;
            imageBinding.Order = ResourceLookup.GetFlag(63708);
            // Unlike the other captions, this one comes from a StringTable string converted by
            // Converter2.FromText rather than from text for an enum kind.
            imageBinding.Caption = Converter2.FromText(StringTable.GetString(55695));
            // The limits here use ComparableValue.DateStyle kinds and read the range from
            // SingletonHolder012.
            imageBinding.Limits =new ItemCache<double>(Holder051.Resolve(SingletonHolder012.Resolve().Minimum.ValueFor((ComparableValue.DateStyle)ResourceLookup.GetFlag(63712))),Holder051.Resolve(SingletonHolder012.Resolve().Maximum.ValueFor((ComparableValue.DateStyle)ResourceLookup.GetFlag(63716))));
            // imageBinding is the only field in this method that is given a Source.
            imageBinding.Source = InstanceHolder018.Resolve();
            imageBinding.AllowEmpty = ResourceLookup.GetFlag(63720) != 0;
            // The captions and orders for nameBox and primaryGauge are assigned here, after all
            // the other fields, although their descriptors and flags were set at the start.
            nameBox.Caption = ChangeNotice.GetText((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(63724));
            nameBox.Order = ResourceLookup.GetFlag(63728);
            primaryGauge.Caption = ChoiceItem.GetText((ChoiceItem.ItemKind)ResourceLookup.GetFlag(63732));
            primaryGauge.Order = ResourceLookup.GetFlag(63736);
            ((ImageSlot)headerRight).Image=(HeaderImages.RightImage);
            ((ImageSlot)headerLeft).Image=(HeaderImages.LeftImage);
            // Both alignments are looked-up integers cast to ButtonAlignmentKind, while the images
            // come from HeaderImages.
            headerRight.Alignment=(ButtonAlignmentKind)ResourceLookup.GetFlag(63740);
            headerLeft.Alignment=(ButtonAlignmentKind)ResourceLookup.GetFlag(63744);
            // Only headerLeft has IsActive set in this method.
            headerLeft.IsActive=ResourceLookup.GetFlag(63748) != 0;
        }
    }
}

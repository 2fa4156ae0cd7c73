/*
 * Builds a new plan document from an old one. The state fields are copied from a V1PlanReader,
 * then each of its entries is mapped to a new item and added; unmapped entries are dropped. Man
 * data is applied through the AppSettings visitor. The converter's state is a ConversionContext,
 * which the mapping and import steps cast to.
 */
using System.IO;
using System.Linq;
using App;
namespace App
{
	public sealed class PlanDocumentConverter : ItemList
	{
		private SettingsStore m_settingsStore;

		private AppSettings m_appSettings;

		public SettingsStore Store
		{
			get
			{
				return this.m_settingsStore;
			}
		}

		public AppSettings Settings
		{
			get
			{
				return this.m_appSettings;
			}
			set
			{
				this.m_appSettings = value;
			}
		}

		/// <summary>
		/// Returns null when the label matches none of the known labels or when CopyFrom reports
		/// failure.
		/// </summary>
		public StateSnapshot LookupItem(StateSnapshot item)
		{
			FallbackTable table = FallbackRegistry.Table;
			ConversionContext context = (ConversionContext)this.State;
			StateSnapshot result = null;
			bool flag = false;
			string label = item.Label;
			if (InstanceHolder0712.Invoke(label, StringTable.GetString(63923)) || InstanceHolder0712.Invoke(label, StringTable.GetString(8680)) || InstanceHolder0712.Invoke(label, StringTable.GetString(63942)) || InstanceHolder0712.Invoke(label, StringTable.GetString(63959)) || InstanceHolder0712.Invoke(label, StringTable.GetString(63970)))
			{
				result = table.Create(StringTable.GetString(56401));
				flag = (result as DocumentEditor).CopyFrom(item);
			}
			else if (InstanceHolder0712.Invoke(label, StringTable.GetString(59060)))
			{
				// Reads TertiaryValue, so ImportSettings must have run first. The two created
				// types use the same string ids as the technology folder names in TestPlanSet.
				if (InstanceHolder0712.Invoke(PathHelper.GetFileName(context.TertiaryValue), StringTable.GetString(63991)))
				{
					result = table.Create(StringTable.GetString(25155));
					flag = (result as PageStateProvider).CopyFrom(item);
				}
				else
				{
					result = table.Create(StringTable.GetString(25146));
					flag = (result as SlotController).CopyFrom(item);
				}
			}
			if (!flag)
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Always returns false, so Visit(V1PlanReader) always returns false.
		/// </summary>
		private bool ImportSettings(V1PlanReader reader)
		{
			CachedSettingsStore source = (CachedSettingsStore)reader.State;
			ConversionContext context = (ConversionContext)this.State;
			context.PrimaryValue = source.PrimaryValue;
			context.SecondaryValue = source.SecondaryValue;
			context.TertiaryValue = source.TertiaryValue;
			context.SectionName = source.SectionName;
			context.Revision = source.Revision;
			// Uses the same pattern id as TestPlanSet's Hart pattern, so IsEnabled is set for Hart
			// files.
			context.IsEnabled = PatternMatcher.IsMatch(PathHelper.GetFileName(reader.FilePath), StringTable.GetString(64002));
			return false;
		}

		public bool Visit(V1PlanReader reader)
		{
			// Settings are imported before entries are mapped, because LookupItem depends on the
			// imported TertiaryValue.
			bool imported = this.ImportSettings(reader);
			foreach (StateSnapshot step in reader.Entries.Select(this.LookupItem).Where(step => step != null))
			{
				this.AddItem(step);
			}
			return imported;
		}

		public bool Visit(ServerSettings settings)
		{
			return this.m_appSettings.Restore(settings);
		}

		public PlanDocumentConverter(string fileName) : base(fileName, (DocumentOptions)FallbackRegistry.BuildFallbackRegistry())
		{
			base.DocumentType = StringTable.GetString(12531);
			base.DocumentVersion = StringTable.GetString(64013);
			// ImportSettings and LookupItem cast State to ConversionContext, so it must be set
			// here.
			base.State = (ConversionState)new ConversionContext();
			this.m_settingsStore = new SettingsStore();
			this.AddVisitor(this.m_settingsStore);
			this.m_appSettings = new AppSettings();
			this.AddVisitor(this.m_appSettings);
		}
	}
}

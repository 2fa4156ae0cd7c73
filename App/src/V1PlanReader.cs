/*
 * Reads a version-one plan file. Its CachedSettingsStore state is what
 * PlanDocumentConverter.ImportSettings casts to and copies from.
 */
using App;
namespace App
{
	public sealed class V1PlanReader : ItemList
	{
		public V1PlanReader(string fileName) : base(fileName, (DocumentOptions)SettingsFactory.CreateInstance())
		{
			base.DocumentType = StringTable.GetString(12531);
			base.DocumentTitle = StringTable.GetString(64070);
			base.DocumentVersion = StringTable.GetString(38727);
			base.State = (ConversionState)new CachedSettingsStore();
			base.RootName = StringTable.GetString(64099);
		}
	}
}

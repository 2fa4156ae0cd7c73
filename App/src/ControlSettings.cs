/*
 * Keeps four typed control values in static properties, filled from a settings file at
 * Licensing.Path when the class is first used and written back by SaveSettings. Loading and saving
 * switch the culture through the same helpers, then restore the captured culture in a finally
 * block, so parsing and formatting follow a chosen culture only while the file is open. A record
 * stored with the values carries a name and version, and a mismatched record skips every value
 * read. Failures in either direction are shown in a ConfirmDialog rather than thrown.
 */
using System;
using System.Globalization;
using System.IO;
namespace App {
public static class ControlSettings {
	static System.String testTimeout;
	static System.String injectionDepth;
	static System.String valveOpenTime;
	static System.String gelPressure;
	static System.String gelVolume;
	static System.String servicePortTimeout;
	static System.String barrelPressureSensorFitted;
	static System.String reservoirPressureSensorFitted;
	private static CacheKey vcvStartValue;
	private static CacheKey vcvIncrement;
	private static ChangeNotice pressureTol;
	private static Label2 pressureStabTime;
	/// <summary>
	/// Runs once, before any member is first used; it loads the file, then passes OnSave to
	/// ExitNotifier as an EventHandler so SaveSettings can be run through it later.
	/// </summary>
	static ControlSettings() {
		System.Boolean loaded;
		loaded = LoadSettings();
		ExitNotifier.Invoke(new System.EventHandler(OnSave));
	}
	/// <summary>
	/// The setters only store the value; nothing reaches disk until SaveSettings runs.
	/// </summary>
	public static CacheKey VCVStartValue {
		get {
			return vcvStartValue;
		}
		set {
			vcvStartValue = value;
		}
	}
	public static CacheKey VCVIncrement {
		get {
			return vcvIncrement;
		}
		set {
			vcvIncrement = value;
		}
	}
	public static ChangeNotice PressureTol {
		get {
			return pressureTol;
		}
		set {
			pressureTol = value;
		}
	}
	public static Label2 PressureStabTime {
		get {
			return pressureStabTime;
		}
		set {
			pressureStabTime = value;
		}
	}
	public static System.Boolean LoadSettings() {
		System.Globalization.CultureInfo
		previousCulture =
		SingletonHolder0842.Call(
		InstanceHolder023.Invoke());
		System.Boolean result;
		// Default result, kept when no record can be read, when the record does not match, or when
		// an exception is caught.
		result = ResourceLookup.GetFlag(49560)
		!= 0;
		try {
			SettingsFile
			settingsFile =
			new SettingsFile(
			Licensing.Path,
			(FileAccessMode)
			ResourceLookup.GetFlag(
			49564));
			ProfileRecord
			record =
			new ProfileRecord();
			if (record.Read(
			(IConfigReader)
			settingsFile)) {
				// The culture named in the stored record is applied before any value is parsed.
				SingletonHolder1212.Call(
				InstanceHolder023.Invoke(),
				SingletonHolder029.Invoke(
				ProfileRecord.GetCultureName
				(record.Culture)
				));
				// Only a record whose name and version equal the pair SaveSettings writes is
				// accepted.
				if (record.IsMatch(
				StringTable.GetString(12531),
				StringTable.GetString(41496)))
				{
					// Each read passes its key with a default built from resource values. The four
					// keys here must stay identical to the ones SaveSettings writes, or saved
					// values are never read back.
					SingletonHolder0752.Invoke(
					((IConfigReader)settingsFile)
					.ReadValue<CacheKey>(
					StringTable.GetString(41547),
					new CacheKey(
					ResourceLookup.GetValue(49568),
					(CacheKey.BindingMode)
					ResourceLookup.GetFlag(
					49576))));
					StaticHolder56.Invoke(
					((IConfigReader)settingsFile)
					.ReadValue<CacheKey>(
					StringTable.GetString(41574),
					new CacheKey(
					ResourceLookup.GetValue(49580),
					(CacheKey.BindingMode)
					ResourceLookup.GetFlag(
					49588))));
					InstanceHolder042.Invoke(
					((IConfigReader)settingsFile)
					.ReadValue<ChangeNotice>(
					StringTable.GetString(41599),
					new ChangeNotice(
					ResourceLookup.GetValue(49592),
					(ChangeNotice.ChangeKind)
					ResourceLookup.GetFlag(
					49600))));
					StaticHolder02.Invoke(
					((IConfigReader)settingsFile)
					.ReadValue<Label2>(
					StringTable.GetString(
					40218),
					new Label2(
					ResourceLookup.GetValue(49604),
					(Label2.TokenKind)
					ResourceLookup.GetFlag(
					49612))));
					result = ResourceLookup.
					GetFlag(49616) != 0;
				} else {
					// On a mismatched record, the dialog joins a translated message with
					// HostInfo2.Path, and no value is changed.
					ConfirmDialog dialog =
					new ConfirmDialog(
					Converter2.Translate(
					StringTable.GetString(38416)
					),
					Holder1302.Invoke
					(Converter2.Translate(
					StringTable.GetString(34133)
					), StringTable.GetString(
					5981), HostInfo2.Path),
					(ConfirmDialog.ConfirmCallback)
					null,
					(ConfirmDialog.DialogButtons)
					ResourceLookup.GetFlag(
					49620),
					(ConfirmDialog.Category)
					ResourceLookup.GetFlag(
					49624));
					InstanceHolder011.Call(
					dialog);
					SingletonHolder0522.Call(
					dialog);
				}
			}
		} catch (System.Exception ex) {
			// Any failure while opening or reading ends here, with a message built from the
			// exception, so the failure does not propagate to the caller.
			ConfirmDialog dialog =
			new ConfirmDialog(
			StaticHolder19.Call(
			ex),
			Holder1302.Invoke(
			Converter2.Translate(
			StringTable.GetString(
			34133)), StringTable.GetString(
			5981), HostInfo2.Path),
			(ConfirmDialog.ConfirmCallback)
			null,
			(ConfirmDialog.DialogButtons)
			ResourceLookup.GetFlag(
			49628),
			(ConfirmDialog.Category)
			ResourceLookup.GetFlag(
			49632));
			InstanceHolder011.Call(dialog);
			SingletonHolder0522.Call(dialog);
		} finally {
			// Runs on every path, including the mismatch and exception cases, and undoes the
			// culture taken from the record.
			SingletonHolder1212.Call(
			InstanceHolder023.Invoke(),
			previousCulture);
		}
		return result;
	}
	//* Save a set of arbitrary data values to disk
	public static void SaveSettings() {
		System.Globalization.CultureInfo
		previousCulture =
		SingletonHolder0842.Call(
		InstanceHolder023.Invoke());
		// Unlike loading, saving uses a culture built from a fixed string instead of one stored in
		// the file.
		SingletonHolder1212.Call(
		InstanceHolder023.Invoke(),
		SingletonHolder029.Invoke(
		StringTable.GetString(38457)));
		try {
			// The original attributes are kept so that they can be reapplied after writing.
			System.IO.FileAttributes
			attributes =
			SingletonHolder0812.Invoke(
			Licensing.Path);
			SingletonHolder0762.Invoke(
			Licensing.Path,
			(System.IO.FileAttributes)
			ResourceLookup.GetFlag(49636));
			SettingsFile
			settingsFile =
			new SettingsFile(
			Licensing.Path,
			(FileAccessMode)
			ResourceLookup.GetFlag(
			49640));
			((ISettingsWriter)settingsFile)
			.WriteHeader(
			StringTable.GetString(41622));
			((ISettingsWriter)settingsFile)
			.Formatted =
			ResourceLookup.GetFlag(49644)
			!= 0;
			// Name and version must equal the pair LoadSettings checks, or the next load rejects
			// the file.
			ProfileRecord
			record =
			new ProfileRecord();
			record.Name =
			StringTable.GetString(12531);
			record.Version =
			StringTable.GetString(41496);
			((ISettingsWriter)settingsFile)
			.WriteValue(
			StringTable.GetString(41547),
			InstanceHolder0032.Invoke().
			Serialize());
			((ISettingsWriter)settingsFile)
			.WriteValue(
			StringTable.GetString(41574),
			Holder0732.Invoke().
			Serialize());
			((ISettingsWriter)settingsFile)
			.WriteValue(
			StringTable.GetString(41599),
			SingletonHolder093.Invoke().
			Serialize());
			((ISettingsWriter)settingsFile)
			.WriteValue(
			StringTable.GetString(
			40218),
			SingletonHolder1162.Invoke().
			Serialize());
			System.Boolean written;
			written = record.
			Write((ISettingsWriter)
			settingsFile);
			((ISettingsWriter)settingsFile)
			.Close();
			// If the file started with attributes A, it ends with A plus both resource flags ORed
			// in, and bits already set in A stay set.
			attributes =
			(System.IO.FileAttributes)((System.Int32)attributes |
			ResourceLookup.GetFlag(49648) |
			ResourceLookup.GetFlag(49652));
			SingletonHolder0762.Invoke(
			Licensing.Path,
			attributes);
			return;
		} catch (System.Exception ex) {
			// A write failure shows a dialog naming Licensing.Path and returns without rethrowing;
			// the finally block still restores the culture.
			ConfirmDialog dialog =
			new ConfirmDialog(
			StaticHolder19.Call(
			ex),
			Holder1302.Invoke(
			Converter2.Translate(
			StringTable.GetString(
			39674)), StringTable.GetString(
			5981),
			Licensing.Path),
			(ConfirmDialog.ConfirmCallback)
			null,
			(ConfirmDialog.DialogButtons)
			ResourceLookup.GetFlag(
			49656),
			(ConfirmDialog.Category)
			ResourceLookup.GetFlag(
			49660));
			InstanceHolder011.Call(dialog);
			SingletonHolder0522.Call(dialog);
			return;
		} finally {
			SingletonHolder1212.Call(
			InstanceHolder023.Invoke(),
			previousCulture);
		}
	}
	/// <summary>
	/// Matches the EventHandler signature so that SaveSettings can be registered; sender and e are
	/// ignored.
	/// </summary>
	static void OnSave(System.Object sender, System.EventArgs
	e) {
		SaveSettings();
	}
}
}

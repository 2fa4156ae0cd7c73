/*
 * Holds six flow-related values as static properties and stores them in the file at
 * HostInfo2.SettingsPath. The static constructor loads them on first use and registers
 * OnSaveRequested, so raising that event writes the file through SaveSettings. Both load and save
 * swap in another CultureInfo while they run and restore the captured one in finally. Both also
 * report errors in a ConfirmDialog instead of throwing. The same string-table keys name the values
 * in both directions, and the profile name and version that SaveSettings writes are the ones
 * LoadSettings checks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace App
{
	public static class FlowSettings
	{
		private static Label2 maximumDrainTime;

		private static Label2 averagingPeriod;

		private static Label2 minimumDrainTime;

		private static Anchor drainThreshold;

		private static Anchor refillThreshold;

		private static Accumulator tubeDiameter;

		static FlowSettings()
		{
		    // The bool result of LoadSettings is dropped here, so a failed load shows up only as a
		    // dialog.
		    LoadSettings ();
		    ExitNotifier.Invoke (new System.EventHandler (OnSaveRequested));
		}

		/// <summary>
		/// These six properties are plain field accessors with no validation, so any value, null
		/// included, is stored as given.
		/// </summary>
		public static Label2 MaximumDrainTime {get {
		        return maximumDrainTime;
		}
		set {
		        maximumDrainTime = value;
		}
		}

		public static Label2 AveragingPeriod {get {
		        return averagingPeriod;
		}
		set {
		        averagingPeriod = value;
		}
		}

		public static Label2 MinimumDrainTime {get {
		        return minimumDrainTime;
		}
		set {
		        minimumDrainTime = value;
		}
		}

		public static Anchor DrainThreshold {get {
		        return drainThreshold;
		}
		set {
		        drainThreshold = value;
		}
		}

		public static Anchor RefillThreshold {get {
		        return refillThreshold;
		}
		set {
		        refillThreshold = value;
		}
		}

		public static Accumulator TubeDiameter {get {
		        return tubeDiameter;
		}
		set {
		        tubeDiameter = value;
		}
		}

		public static bool LoadSettings ()
		{
		    CultureInfo co = SingletonHolder0842.Run (InstanceHolder023.Invoke ());
		    // success starts from one resource flag and is replaced by another only after all six
		    // reads finish, so a mismatched profile or an exception returns the starting value.
		    bool success = ResourceLookup.GetFlag (47452) != 0;
		    try {
		        SettingsFile selector = new SettingsFile (HostInfo2.SettingsPath, (FileAccessMode)ResourceLookup.GetFlag (47456));
		        // A failed open or cast throws, and the exception goes to the catch block below.
		        IConfigReader reader = (IConfigReader)selector;
		        ProfileRecord sel = new ProfileRecord ();
		        if (sel.Load (reader)) {
		            // After a successful Load, the current culture becomes the one built from the
		            // record's CultureName, so the reads below are parsed under it.
		            SingletonHolder1212.Run (InstanceHolder023.Invoke (), SingletonHolder029.Invoke (ProfileRecord.FormatCultureName (sel.CultureName)));
		            // Values are read only when the profile name and version match. Each Read
		            // takes a key and a fallback built from a resource number and a kind, and its
		            // result is passed to a separate call.
		            if (sel.IsProfile (StringTable.GetString (12531), StringTable.GetString (38181))) {
		                Holder0024.Invoke (reader.Read<Label2> (StringTable.GetString (38234), new Label2 (ResourceLookup.GetNumber (47460), (Label2.TokenKind)ResourceLookup.GetFlag (47468))));
		                Holder0502.Invoke (reader.Read<Label2> (StringTable.GetString (38267), new Label2 (ResourceLookup.GetNumber (47472), (Label2.TokenKind)ResourceLookup.GetFlag (47480))));
		                InstanceHolder099.Invoke (reader.Read<Label2> (StringTable.GetString (38298), new Label2 (ResourceLookup.GetNumber (47484), (Label2.TokenKind)ResourceLookup.GetFlag (47492))));
		                StaticHolder46.Invoke (reader.Read<Anchor> (StringTable.GetString (38331), new Anchor (ResourceLookup.GetNumber (47496), (Anchor.AnnotationKind)ResourceLookup.GetFlag (47504))));
		                Holder1152.Invoke (reader.Read<Anchor> (StringTable.GetString (38360), new Anchor (ResourceLookup.GetNumber (47508), (Anchor.AnnotationKind)ResourceLookup.GetFlag (47516))));
		                SingletonHolder0382.Invoke (reader.Read<Accumulator> (StringTable.GetString (38391), new Accumulator (ResourceLookup.GetNumber (47520), (Accumulator.LengthUnit)ResourceLookup.GetFlag (47528))));
		                success = ResourceLookup.GetFlag (47532) != 0;
		            }
		            else {
		                // A mismatched profile shows a dialog built with the settings path and
		                // reads no values.
		                ConfirmDialog error = new ConfirmDialog (Converter2.Convert (StringTable.GetString (38416)), Holder1302.Invoke (Converter2.Convert (StringTable.GetString (34133)), StringTable.GetString (5981), HostInfo2.SettingsPath), null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag (47536), (ConfirmDialog.Category)ResourceLookup.GetFlag (47540));
		                InstanceHolder011.Run (error);
		                System.Windows.Forms.DialogResult result = SingletonHolder0522.Run (error);
		            }
		        }
		    }
		    catch (System.Exception ex) {
		        ConfirmDialog error = new ConfirmDialog (StaticHolder19.Run (ex), Holder1302.Invoke (Converter2.Convert (StringTable.GetString (34133)), StringTable.GetString (5981), HostInfo2.SettingsPath), null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag (47544), (ConfirmDialog.Category)ResourceLookup.GetFlag (47548));
		        InstanceHolder011.Run (error);
		        System.Windows.Forms.DialogResult result = SingletonHolder0522.Run (error);
		    }
		    finally {
		        SingletonHolder1212.Run (InstanceHolder023.Invoke (), co);
		    }
		    return success;
		}

		public static void SaveSettings ()
		{
		    CultureInfo co = SingletonHolder0842.Run (InstanceHolder023.Invoke ());
		    // From here on, formatting uses a culture built from a fixed string-table name instead
		    // of the captured one.
		    SingletonHolder1212.Run (InstanceHolder023.Invoke (), SingletonHolder029.Invoke (StringTable.GetString (38457)));
		    try {
		        // Nothing is written and no dialog appears when this check on SettingsPath returns
		        // false.
		        if (SingletonHolder0892.Invoke (HostInfo2.SettingsPath)) {
		            // The original attributes are captured before being replaced so that they can
		            // be reapplied later with two extra flags added.
		            System.IO.FileAttributes fileAttributes = SingletonHolder0812.Invoke (HostInfo2.SettingsPath);
		            SingletonHolder0762.Invoke (HostInfo2.SettingsPath, (FileAttributes)ResourceLookup.GetFlag (47552));
		            SettingsFile selector = new SettingsFile (HostInfo2.SettingsPath, (FileAccessMode)ResourceLookup.GetFlag (47556));
		            ISettingsWriter writer = (ISettingsWriter)selector;
		            writer.Open (StringTable.GetString (38468));
		            writer.Overwrite = ResourceLookup.GetFlag (47560) != 0;
		            ProfileRecord sel = new ProfileRecord ();
		            sel.ProfileName = StringTable.GetString (12531);
		            sel.ProfileVersion = StringTable.GetString (38181);
		            // These keys are the same ids LoadSettings reads, 38234 through 38391, written
		            // in the same order.
		            writer.Write (StringTable.GetString (38234), Holder0075.Invoke ().ToString ());
		            writer.Write (StringTable.GetString (38267), SingletonHolder065.Invoke ().ToText (ResourceLookup.GetFlag (47564)));
		            writer.Write (StringTable.GetString (38298), Holder0066.Invoke ().ToString ());
		            writer.Write (StringTable.GetString (38331), Holder0019.Invoke ().ToText ());
		            writer.Write (StringTable.GetString (38360), Holder0033.Invoke ().ToText ());
		            writer.Write (StringTable.GetString (38391), Holder1382.Invoke ().ToText ());
		            bool success = sel.Save (writer);
		            writer.Close ();
		            // The writer is closed before the attributes are restored with the two extra
		            // flags.
		            fileAttributes |= (FileAttributes)(ResourceLookup.GetFlag (47568) | ResourceLookup.GetFlag (47572));
		            SingletonHolder0762.Invoke (HostInfo2.SettingsPath, fileAttributes);
		        }
		    }
		    catch (System.Exception ex) {
		        ConfirmDialog error = new ConfirmDialog (StaticHolder19.Run (ex), Holder1302.Invoke (Converter2.Convert (StringTable.GetString (38483)), StringTable.GetString (5981), HostInfo2.SettingsPath), null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag (47576), (ConfirmDialog.Category)ResourceLookup.GetFlag (47580));
		        InstanceHolder011.Run (error);
		        System.Windows.Forms.DialogResult result = SingletonHolder0522.Run (error);
		    }
		    finally {
		        SingletonHolder1212.Run (InstanceHolder023.Invoke (), co);
		    }
		}

		private static void OnSaveRequested (object sender, System.EventArgs e)
		{
		    // Adapts the EventHandler signature to SaveSettings.
		    SaveSettings ();
		}
	}
}

/*
 * Counts usage time in one process-wide instance and persists the count, raising StatusChanged
 * once the count passes a limit. The constructor sets the path and a default save interval, loads
 * saved state, then builds the timer and hooks both its Elapsed event and application exit. Each
 * tick adds to elapsed, saves to the data file when elapsed reaches a multiple of saveInterval,
 * and then checks the limit. LoadState tries the data file and then two derived alternate paths,
 * and rewrites the other two copies from whichever one loads. Saves from the timer thread and from
 * the exit handler are serialized on saveLock.
 */
using System;
using System.IO;
using System.Timers;
using System.Windows.Forms;

namespace App
{
	public sealed class TrialTracker
	{
		public delegate void TrialEventHandler(object sender, EventArgs e);
		
		/// <summary>
		/// Marked volatile so the unlocked null check in GetInstance sees a fully published
		/// instance.
		/// </summary>
		static volatile TrialTracker instance;
		
		string dataFilePath;
		
		System.Timers.Timer timer;
		
		bool running;
		
		uint elapsed;
		
		uint saveInterval;
		
		uint limit;
		
		DateTime lastSaved;
		
		bool expired;
		
		TrialTracker()
		{
			// The default interval is set before LoadState, so it survives when no file loads and
			// is replaced when one does.
			saveInterval = (uint)ResourceLookup.GetFlag(49468);
			dataFilePath = HostInfo2.DataFilePath;
			bool loaded = 
			LoadState();
			// Assigned after LoadState, so it overrides whatever CheckLimit set while loading.
			// limit has not been set at that point, so it is still zero during that check.
			expired = ResourceLookup.GetFlag(49472) != 0;
			timer = new System.Timers.
			Timer(ResourceLookup.GetNumber(49476));
			Holder0182.Execute(
			timer, ResourceLookup.GetFlag(49484) != 0);
			// Ticks run OnTimerElapsed on the timer's own thread, so elapsed and StatusChanged
			// handlers are touched off the UI thread.
			SingletonHolder1392.Execute(
			timer, 
				            new System.Timers.ElapsedEventHandler(OnTimerElapsed));
			// On exit, OnApplicationExit makes a final save, so progress since the last interval
			// save is kept.
			ExitNotifier.Invoke(
				new System.EventHandler(OnApplicationExit)
			);
		}
		
		static object instanceLock = LockFactory.Invoke();
		
		static object saveLock = LockFactory.Invoke();
		
		/// <summary>
		/// Double-checked creation: the second null test inside the lock stops two threads that
		/// both passed the first test from each building a tracker.
		/// </summary>
		public static TrialTracker GetInstance()
		{
			if (instance == null)
			{
				object lockObject = 
				instanceLock;
				// lockTaken starts from a flag and is passed by ref to the acquire call. The
				// finally block releases only if it ends up true, so a failed acquire is never
				// released.
				bool lockTaken = ResourceLookup.GetFlag(49288) != 0;
				try
				{
					Holder092.Invoke(
					lockObject, ref lockTaken);
					if (instance == null)
					{
						instance = new TrialTracker();
					}
				}
				finally
				{
					if (lockTaken)
					{
						InstanceHolder0552.Invoke(
						lockObject);
					}
				}
			}
			return instance;
		}
		
		/// <summary>
		/// elapsed is stored as a uint in the unit named by a flag. The getter wraps it in a
		/// Quantity of that unit, and the setter converts any Quantity into that unit before
		/// narrowing it to uint.
		/// </summary>
		public Quantity Elapsed
		{
			get
			{
				return new Quantity(
				SingletonHolder0432.Invoke(elapsed), (Quantity.QuantityUnit)ResourceLookup.GetFlag(49292));
			}
			set
			{
				elapsed = SingletonHolder1052.Invoke(
				value.ToUnit((Quantity.QuantityUnit)ResourceLookup.GetFlag(49296)));
			}
		}
		
		public DateTime LastSaved
		{
			get
			{
				return lastSaved;
			}
		}
		
		public Quantity SaveInterval
		{
			get
			{
				return new Quantity(
				SingletonHolder0432.Invoke(saveInterval), (Quantity.QuantityUnit)ResourceLookup.GetFlag(49300));
			}
			set
			{
				saveInterval = SingletonHolder1052.Invoke(
				value.ToUnit((Quantity.QuantityUnit)ResourceLookup.GetFlag(49304)));
			}
		}
		
		public bool IsExpired
		{
			get
			{
				return expired;
			}
		}
		
		/// <summary>
		/// Write-only: callers set the limit, but read the remaining headroom through Remaining.
		/// </summary>
		public Quantity Limit
		{
			set
			{
				limit = SingletonHolder1052.Invoke(
				value.ToUnit((Quantity.QuantityUnit)ResourceLookup.GetFlag(49308)));
			}
		}

		public Label2 Value { get; set; }
		
		/// <summary>
		/// The assigned value is never read, so setting either true or false resets elapsed and
		/// expired.
		/// </summary>
		public bool Reset
		{
			set
			{
				elapsed = (uint)ResourceLookup.GetFlag(49312);
				
				expired = ResourceLookup.GetFlag(49316) != 0;
			}
		}
		
		public Quantity Remaining
		{
			get
			{
				// The comparison guards the unsigned subtraction. With limit 100 and elapsed 30 it
				// returns 70. With elapsed 120 the subtraction would wrap to a huge uint, so a
				// fixed number is returned instead.
				if (limit > 
				   elapsed)
				{
					return new Quantity(
					(double)(limit - 
					elapsed), (Quantity.QuantityUnit)ResourceLookup.GetFlag(49320));
				}
				else
				{
					return new Quantity(ResourceLookup.GetNumber(49324), (Quantity.QuantityUnit)ResourceLookup.GetFlag(49332));
				}
			}
		}
		
		public event TrialEventHandler StatusChanged;
		
		protected void OnStatusChanged(EventArgs args)
		{
			// Copying the delegate first means a handler removed on another thread between the
			// null test and the call cannot cause a null invocation.
			TrialEventHandler handler = StatusChanged;
			if (handler != null)
			{
				Holder122.Execute(handler, this, args);
			}
		}
		
		public bool IsReady => IsRunning;

		public bool IsAccepted { get; set; }

		public bool IsRunning
		{
			get
			{
				return running;
			}
			set
			{
				// Acts only on a real change, so setting the current value again leaves the timer
				// alone.
				if (value != running)
				{
					running = value;
					EnableHolder.
					Execute(timer, 
					                     running);
					if (running)
					{
						StaticHolder16.
						Execute(timer);
					}
					else
					{
						Holder1192.
						Execute(timer);
					}
				}
			}
		}
		
		void CheckLimit()
		{
			// The test is strict, so elapsed equal to limit still counts as within the limit.
			// StatusChanged fires on every check while over the limit, not only on the first one.
			if (elapsed > limit)
			{
				OnStatusChanged(
				Holder111.Invoke());
				expired = 
				ResourceLookup.GetFlag(49336) != 0;
			}
			else
			{
				expired = 
				ResourceLookup.GetFlag(49340) != 0;
			}
		}
		
		void OnTimerElapsed(object sender, ElapsedEventArgs args)
		{
			// saves fire only when elapsed lands exactly on a multiple of saveInterval. For
			// example, with a step of 1 and an interval of 60, saves happen at 60, 120 and so on.
			elapsed += (uint)ResourceLookup.GetFlag(49344);
			// The lower bound on saveInterval keeps the modulo below from dividing by zero when
			// the interval is zero.
			if (
			saveInterval > 
			   (uint)ResourceLookup.GetFlag(49348))
			{
				if (elapsed % 
				   saveInterval == 
				   0u)
				{
					SaveState(dataFilePath);
				}
			}
			CheckLimit();
		}
		
		bool LoadState()
		{
			// Whichever copy loads first is written back to the other two paths, so the three
			// copies agree again. Only if all three fail does the final flag decide the result.
			if (TryLoad(dataFilePath, ResourceLookup.GetFlag(49352) != 0))
			{
				SaveState(
				Formatter.Invoke(dataFilePath, 
				                               StringTable.GetString(41061)));
				SaveState(
				Formatter.Invoke(dataFilePath, 
				                               StringTable.GetString(41068)));
				return ResourceLookup.GetFlag(49356) != 0;
			}
			else if (TryLoad(
			Formatter.Invoke(dataFilePath, 
				                               StringTable.GetString(41061)), ResourceLookup.GetFlag(49360) != 0))
			{
				SaveState(dataFilePath);
				
				SaveState(
				Formatter.Invoke(dataFilePath, 
				                               StringTable.GetString(41068)));
				return ResourceLookup.GetFlag(49364) != 0;
			}
			else if (TryLoad(
			Formatter.Invoke(dataFilePath, 
				                               StringTable.GetString(41068)), ResourceLookup.GetFlag(49368) != 0))
			{
				SaveState(dataFilePath);
				
				SaveState(
				Formatter.Invoke(dataFilePath, 
				                               StringTable.GetString(41061)));
				return ResourceLookup.GetFlag(49372) != 0;
			}
			return ResourceLookup.GetFlag(49376) != 0;
		}
		
		bool TryLoad(string path, bool showErrors)
		{
			// loaded changes only after all three entries have been read. A partial or rejected
			// file therefore leaves the result at its initial value.
			bool loaded = ResourceLookup.GetFlag(49380) != 0;
			// The current culture is saved here and put back in finally, because reading switches
			// it to the culture that the record names.
			var previousCulture = SingletonHolder0842.Execute(InstanceHolder023.Invoke()
			              );
			try
			{
				var document = new SettingsFile(path, (FileAccessMode)ResourceLookup.GetFlag(49384));
				var record = new ProfileRecord();
				if (record.TryRead(
				(IRequestReader)document))
				{
					SingletonHolder1212.Execute(InstanceHolder023.Invoke(), 
					                              SingletonHolder029.Invoke(ProfileRecord.GetCultureName(record.FormatCode)));
					// A file whose record does not match is ignored silently unless showErrors is
					// set, in which case a dialog explains the failure.
					if (record.Matches(
					StringTable.GetString(12531), 
					   StringTable.GetString(41241)
					))
					{
						// The combined count of the three keys must equal a flag value, so a file
						// with missing or extra entries is not applied.
						if (((ISettingsWriter)document).GetEntryCount(
						StringTable.GetString(41262)	
					    ) + ((ISettingsWriter)document).GetEntryCount(
	                                    StringTable.GetString(41279)
					    ) + ((ISettingsWriter)document).GetEntryCount(
					    StringTable.GetString(41198)) == ResourceLookup.GetFlag(49388))
						{
							elapsed = SingletonHolder1052
							.Invoke(((IRequestReader)document).Read<
							                                            Quantity>(
							                                            StringTable.GetString(41262)
							                                           ).ToUnit((Quantity.QuantityUnit)ResourceLookup.GetFlag(49392)))
							;
							saveInterval = SingletonHolder1052
							.Invoke(((IRequestReader)document).Read<
							                                    Quantity>(
							                                    StringTable.GetString(41279)
							                                   ).ToUnit((Quantity.QuantityUnit)ResourceLookup.GetFlag(49396)))
							;
							lastSaved = SingletonHolder0692.
							Invoke(((IRequestReader)document).Read<long>(
							StringTable.GetString(41198)));
							loaded = ResourceLookup.GetFlag(49400) != 0;
							CheckLimit();
						}
					}
					else if (showErrors)
					{
						var dialog = new ConfirmDialog(
						Converter2.Translate(StringTable.GetString(39040)),
							             Formatter.Invoke(
						                Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(41306)),
							             (ConfirmDialog.ConfirmCallback)null,
							(ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(49404),
							             (ConfirmDialog.Category)ResourceLookup.GetFlag(49408));

						InstanceHolder011.Execute(dialog);

						DialogResult result = SingletonHolder0522.Execute(dialog);

					}
				}
			}
			catch (Exception ex)
			{
				if (showErrors)
				{
					var dialog = new
					ConfirmDialog(StaticHolder19.Execute(ex),
					               Formatter.Invoke(Converter2.Translate(StringTable.GetString(34133)), StringTable.GetString(41306)),
					               (ConfirmDialog.ConfirmCallback)null,
					(ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(49412),
					               (ConfirmDialog.Category)ResourceLookup.GetFlag(49416));

					InstanceHolder011.Execute(dialog);

					DialogResult result = SingletonHolder0522.Execute(dialog);

				}
			}
			finally
			{
				
					SingletonHolder1212.Execute(InstanceHolder023.Invoke(), previousCulture);
				
			}
			
			
			return loaded;
		}
		
		void SaveState(string path)
		{
			object lockObject = saveLock;
			bool lockTaken = ResourceLookup.GetFlag(49420) != 0;
			try
			{
				// Holding saveLock around the whole body keeps a timer-driven save and the exit
				// save from writing the same file at once.
				Holder092.Invoke(lockObject, ref lockTaken);
				var previousCulture = SingletonHolder0842.Execute(InstanceHolder023.Invoke()
				              );
				// A fixed culture named by the string table is applied for writing, so numbers are
				// formatted the same way whatever the user's locale is.
				SingletonHolder1212.Execute(InstanceHolder023.Invoke(), SingletonHolder029.Invoke( StringTable.GetString(38457)));
				var attributes = (FileAttributes)ResourceLookup.GetFlag(49424);
				try
				{
					// An existing file's attributes are read and then replaced before writing.
					// That original value is what gets the two flag bits added after the save.
					if (SingletonHolder0892.Invoke(path))
					{
						attributes = SingletonHolder0812.Invoke(path);
						SingletonHolder0762.Invoke(path, (FileAttributes)ResourceLookup.GetFlag(49428));
					}
					var document = new SettingsFile(path, (FileAccessMode)ResourceLookup.GetFlag(49432));
					((ISettingsWriter)document).BeginSection(
					StringTable.GetString(41341));
					var record = new ProfileRecord(){Name = StringTable.GetString(12531)};record.Key = StringTable.GetString(41241);record.Format = StringTable.GetString(38727);
					((ISettingsWriter)document).Write(StringTable.GetString(41262), 
					                                         new Quantity((double)elapsed, (Quantity.QuantityUnit)ResourceLookup.GetFlag(49436)).ConvertTo((Quantity.QuantityUnit)ResourceLookup.GetFlag(49440)));
					((ISettingsWriter)document).Write(StringTable.GetString(41279), 
					                                         new Quantity((double)saveInterval, (Quantity.QuantityUnit)ResourceLookup.GetFlag(49444)).Round(ResourceLookup.GetFlag(49448)));
					lastSaved = InstanceHolder0612.
					Invoke();
					// lastSaved is taken just before the timestamp is written, so the stored value
					// and the property match.
					var writer = document;var timestampKey = StringTable.GetString(41198);{var timestamp = InstanceHolder060.Invoke(
					                                                                                        ref lastSaved);((ISettingsWriter)writer).Write(timestampKey, Holder140.Invoke(ref timestamp));var written = record.WriteTo((ISettingsWriter)document);((ISettingsWriter)document).Save();attributes = (FileAttributes)((int)attributes | ResourceLookup.GetFlag(49452) | ResourceLookup.GetFlag(49456));SingletonHolder0762.Invoke(path, attributes);
					}
				}
				catch (Exception ex)
				{
					var dialog = new
					ConfirmDialog(StaticHolder19.Execute(ex),
					               Formatter.Invoke(Converter2.Translate(StringTable.GetString(41352)), StringTable.GetString(41306)),
					               (ConfirmDialog.ConfirmCallback)null,
					(ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(49460),
					               (ConfirmDialog.Category)ResourceLookup.GetFlag(49464));

					InstanceHolder011.Execute(dialog);

					SingletonHolder0522.Execute(dialog);
				}
				finally
				{
					
					SingletonHolder1212.Execute(InstanceHolder023.Invoke(), previousCulture);
					
				}
			}
			finally
			{
				if (lockTaken)
				{
					InstanceHolder0552.Invoke(lockObject);
				}
			}
		}
		
		void OnApplicationExit(object sender, EventArgs args)
		{
			// Uses the same timer call that the IsRunning setter makes when running turns false,
			// and then writes the final state.
			Holder1192.Execute(timer);
			SaveState(dataFilePath);
		}
	}
}

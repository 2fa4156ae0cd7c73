/*
 * Drives a sequence of ConnectionState objects that all share one ControllerData instance, and
 * turns their outcome into a status text. The constructor loads defaults from ResourceLookup and
 * creates a first ReconnectHandler. Start rebuilds the data fields and registers Reset with the
 * Scheduler, and Continue and Cancel with host events, before resuming a fresh handler. Each
 * public step replaces state with whatever the current state returns. OnCompleted is reachable
 * only through data.Completed; it either copies the data's status text or, in Active mode,
 * detaches the handlers, maps LastError to a message and raises StatusChanged.
 */
using System;
using HDevIoLib;
using HBrdACB3;
using HAppPgCCL;
using System.Windows.Forms;

namespace App
{
	/// <summary>
	/// PCU供給玉ステージ制御。
	/// </summary>
	public sealed class PumpController
	{
		/// <summary>
		/// Singleton host whose ResetRequested and StateChanged events drive Continue and Cancel.
		/// </summary>
		private ControlHost host;
		private PumpController.ParameterSet parameters;
		/// <summary>
		/// Reference object handed to every ReconnectHandler, so changes a state makes to it are
		/// seen here, for example LastError and StatusText.
		/// </summary>
		private PumpController.ControllerData data;
		private ConnectionState state;
		/// <summary>
		/// Indexed by the integer value of ErrorCode, so the entry order must follow the enum order
		/// 0 to 9.
		/// </summary>
		private string[] messages;
		private string statusText;
		private int errorNumber;
		/// <summary>
		/// Cleared by Start and set only on the Active branch of OnCompleted.
		/// </summary>
		private bool isCompleted;

		/// <summary>
		/// 戻り値 // ErrorCode
		/// </summary>
		public int ErrorNumber
		{
			// Public setter lets callers overwrite the value; OnCompleted writes it only when
			// Active is set.
			get { return this.errorNumber; }
			set { this.errorNumber = value; }
		}

		#region コンストラクタ
		/// <summary>
		/// ハンドラ
		/// </summary>
		public PumpController()
		{	
			this.host = ControlHost.GetInstance();

			this.messages = new string[]
			{
				__CyviRel180.Resources.S204,	// '正常終了
				__CyviRel180.Resources.S20,		// '目標圧力未達 
				__CyviRel180.Resources.S27, 	// モータ電流オーバ
				__CyviRel180.Resources.S29,		// ユーザーストップ
				__CyviRel180.Resources.S31,		// インターロックエラー
				__CyviRel180.Resources.S21,		// 'ACB3エラー
				__CyviRel180.Resources.S30,		// 'ステージが上がるまでのタイムアウト
				__CyviRel180.Resources.S53,		// 'MAX電流値設定超え
				__CyviRel180.Resources.S32,		// 'PCV電流値エラー
				__CyviRel180.Resources.S424		// パラジクム未完了
			};
            this.InitializeMembers();
		}


		#endregion
		#region パブリックメソッド		
		/// <summary>
		///		イベント登録
		/// </summary>
		public event PumpController.StatusChangedHandler StatusChanged;
		#region プロパティ
		/// <summary>
		///		状態    bit0：動作中
		/// </summary>
		public ChangeNotice MotorState
		{
			// Returns the parameter set's Setpoint, not a field named for motor state.
			get { return this.data.Parameters.Setpoint; }
		}
		
		/// <summary>
		///		状態    bit0：動作中   bit2Ch0：下降センサ
		/// </summary>
		public ChangeNotice SensorState
		{
			get { return this.data.Target; }
		}

		/// <summary>
		///		設定値
		/// </summary>
		public CacheKey SettingValue
		{
			// Returns Parameters.Minimum.
			get { return this.data.Parameters.Minimum; }
		}

		/// <summary>
		///		読み込み値
		/// </summary>
		public CacheKey Maximum
		{
			get { return this.data.Parameters.Maximum; }
		}

		/// <summary>
		///		計算値
		/// </summary>
		public CacheKey CalculatedValue
		{
			// Computed on every read from a fresh Holder0732 result, so it can differ from the
			// Floor captured at Start.
			get { return CacheKey.Calculate(this.data.Parameters.Maximum, Holder0732.Invoke()); }
		}

		/// <summary>
		///		監視結果
		/// </summary>
		public Label2 MonitorResult
		{
			get { return this.data.Interlock2; }
		}

		/// <summary>
		///		戻り値
		/// </summary>
		public PumpController.ErrorCode LastError
		{
			get { return this.data.LastError; }
		}
		public string StatusText
		{
			get { return this.statusText; }
		}
		public bool IsCompleted
		{
			get { return this.isCompleted; }
		}
		public string CurrentState
		{
			get { return this.state.Description; }
		}
		#endregion

		#region メソッド
		/// <summary>
		///		設定
		/// </summary>
		public void Start()
		{	// 初期化
			// Initializing builds a new ReconnectHandler, and the Resume below runs it once.
			this.Initializing();
			// Cleared before resuming, so IsCompleted reports only the run that this call starts.
			this.isCompleted = false;
			// The state object returns its successor; assigning it back is what advances the
			// sequence.
			this.state = this.state.Resume();	// 初期処理実行
		}

		public void Pause()
		{	// 動作準備開始
			// Like the other step methods, this hands control to the current state and keeps the
			// state it returns.
			this.state = this.state.Abort();
		}

		public void Continue()
		{	// 動作開始
			this.state = this.state.Step();
		}

		/// <summary>
		/// ステージ走行(異常終了)
		/// </summary>
		public void Reset()
		{	// 走行を外部から関知
			this.state = this.state.Tick();
		}

		/// <summary>
		/// ステージ走行済み(正常終了)
		/// </summary>
		public void Cancel()
		{	// 走行を外部から関知
			this.state = this.state.Validate();
		}
		#endregion
		#endregion
		
		#region プライベートメソッド
		/// <summary>
		/// メンバー初期化
		/// </summary>
		private void InitializeMembers()
		{
			this.parameters = new PumpController.ParameterSet();
			// Each field is built from a value and kind pair read from ResourceLookup.
			this.parameters.Setpoint = new ChangeNotice(ResourceLookup.GetValue(11240), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(11248));
			this.parameters.Minimum = new CacheKey(ResourceLookup.GetValue(11252), (CacheKey.BindingMode)ResourceLookup.GetFlag(11260));
			this.parameters.Maximum = new CacheKey(ResourceLookup.GetValue(11264), (CacheKey.BindingMode)ResourceLookup.GetFlag(11272));

			this.data = new PumpController.ControllerData();
			this.data.Completed = new PumpController.CompletionHandler(this.OnCompleted);
			this.data.Device = ControlHost.GetInstance();
			// ParameterSet is a struct, so data receives a copy; later writes to this.parameters
			// do not reach data.Parameters.
			this.data.Parameters = this.parameters;
			// Target, Limit, Ceiling, Floor, Offset and Bypass are replaced again in Initializing
			// on every Start; Interlock2 keeps this value.
			this.data.Target = new ChangeNotice(ResourceLookup.GetValue(11276), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(11284));
			this.data.Limit = new ChangeNotice(ResourceLookup.GetValue(11288), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(11296));
			this.data.Ceiling = new CacheKey(ResourceLookup.GetValue(11300), (CacheKey.BindingMode)ResourceLookup.GetFlag(11308));
			this.data.Floor = new CacheKey(ResourceLookup.GetValue(11312), (CacheKey.BindingMode)ResourceLookup.GetFlag(11320));
			this.data.Offset = new CacheKey(ResourceLookup.GetValue(11324), (CacheKey.BindingMode)ResourceLookup.GetFlag(11332));
			this.data.Bypass = new Label2(ResourceLookup.GetValue(11336), (Label2.TokenKind)ResourceLookup.GetFlag(11344));
			this.data.Interlock2 = new Label2(ResourceLookup.GetValue(11348), (Label2.TokenKind)ResourceLookup.GetFlag(11356));
			// Gives Pause, Continue, Reset and Cancel a state to act on even before Start is
			// called.
			this.state = new ReconnectHandler(this.data);
		}
		/// <summary>
		/// 初期処理
		/// </summary>
		private void Initializing()
		{	// 初期化
			// 障害表示用のBox
			this.data.View = new StatusDisplay(Licensing.Instance);
			((ILogSink)this.data.View).Open(__CyviRel180.Resources.TrVACMotorConfigINI);

			// デバッグ動作モード設定取得
			this.data.Active = ResourceLookup.GetFlag(11360) != 0;

			// 変数初期化
			this.data.StatusText = String.Empty;

			// ACB3駆動クラス
			this.data.Bypass = SingletonHolder1162.Invoke();
			// ACB3監視クラス
			this.data.Target = PressureRangeReader.Invoke().Value;
			// 設定値保存用
			this.data.Ceiling = InstanceHolder0032.Invoke();
			// モータ状態信号保存用
			this.data.Limit = SingletonHolder093.Invoke();
			// 位置情報(読み込み値)保存用
			this.data.Floor = Holder0732.Invoke();
			// 位置情報(計算値)保存用
			this.data.Offset = Holder0802.Invoke();
			// 終了状態識別変数
			Scheduler.Unregister(new Scheduler.ScheduleTask(this.Reset));
			// Unregistering first keeps a repeated Start from scheduling Reset twice.
			Scheduler.Register(new Scheduler.ScheduleTask(this.Reset));
			// イベント登録
			this.host.ResetRequested -= new ControlHost.ResetHandler(this.Continue);
			this.host.ResetRequested += new ControlHost.ResetHandler(this.Continue);
			// Any earlier subscription is removed first, so each Start leaves exactly one of each.
			this.host.StateChanged -= new ControlHost.StateChangedHandler(this.Cancel);
			this.host.StateChanged += new ControlHost.StateChangedHandler(this.Cancel);

			// A new handler is built here so that each Start begins from the first state rather
			// than from wherever the last run stopped.
			this.state = new ReconnectHandler(this.data);
		}

		/// <summary>
		/// イベントインスタンスクリア
		/// </summary>
		private void ClearEvents()
		{	
			((ILogSink)this.data.View).Close();

			// イベント削除
			this.host.ResetRequested -= new ControlHost.ResetHandler(this.Continue);
			// After this only Start reattaches the three handlers, so the host and Scheduler stop
			// driving this instance.
			Scheduler.Unregister(new Scheduler.ScheduleTask(this.Reset));
			this.host.StateChanged -= new ControlHost.StateChangedHandler(this.Cancel);
		}

		/// <summary>
		/// 処理完了
		/// </summary>
		private void OnCompleted()
		{	// 終了処理チェック
			// With Active clear, handlers stay registered, IsCompleted stays false and
			// StatusChanged is not raised.
			if (this.data.Active)
			{	// デバッグ時

				// イベントインスタンスクリア
				this.ClearEvents();

				// エラー発生処理
				if ((int)this.data.LastError != (int)ErrorCode.NoError)
				{
					// Example: LastError TimeOut gives 6, and messages[6] is used; a value of 10
					// or more leaves statusText unchanged.
					this.ErrorNumber = Convert.ToInt32(this.data.LastError);
					if (this.ErrorNumber < this.messages.Length)
					{
						this.statusText = Converter2.Convert(this.messages[this.ErrorNumber]);
					}
				}
				else
				{	// エラー無し.
					// The normal-end number comes from ResourceLookup rather than from
					// ErrorCode.NoError.
					this.ErrorNumber = ResourceLookup.GetFlag(11364);	// 正常終了
					this.statusText = Converter2.Convert(__CyviRel180.Resources.S204);	// 正常終了
				}

				// 最終処理完了
				this.isCompleted = true;

				// 終了を外部へ通知する
				if (this.StatusChanged != null)
				{
					System.Diagnostics.Debug.WriteLine("ステージユニットイベント通知 処理完了 Click!");
					// Raised only after ClearEvents and after statusText and isCompleted are set,
					// so subscribers can read final results.
					this.StatusChanged();
				}
			}
			else
			{	// 実機動作時
				// Only the text the states wrote into data is copied; ErrorNumber is left as it
				// was.
				this.statusText = this.data.StatusText;
			}
		}
		#endregion

		#region デリゲート＆イベント ハンドラ定義
		public delegate void StatusChangedHandler();
		public delegate void CompletionHandler();
		#endregion

		/// <summary>
		/// Values 0 to 9 double as indexes into messages.
		/// </summary>
		public enum ErrorCode
		{
			NoError = 0,			// PCU供給（エラー無し）
			TargetPressure = 1,		// 目標圧力未達
			MotorCurrentTooHigh = 2,	// モータ電流オーバ	
			UserStop = 3,			// ユーザーストップ
			Interlock = 4,			// インターロックエラー
			ACB3FailedToSetMaxVCV = 5,	// ACB3エラー
			TimeOut = 6,			// ステージが上がるまでのタイムアウト
			MaxCurrentOutOfRange = 7,	// MAX電流値設定超え
			PCVCurrent = 8,			// PCV電流値エラー
			NotComplete = 9 // パラジクム未完了（エラー無し）
		}
		/// <summary>
		/// 監視対象情報構造体
		/// </summary>
		public struct ParameterSet
		{
			public CacheKey Minimum;	// 設定値保存用
			public CacheKey Maximum;	// 位置情報(読み込み値)保存用
			public ChangeNotice Setpoint;	// モータ状態信号
			/// <summary>
			/// These three properties are aliases that read and write the same storage as Setpoint,
			/// Minimum and Maximum.
			/// </summary>
			public ChangeNotice MeasuredValue { get => Setpoint; set => Setpoint = value; }
			public CacheKey Rate { get => Minimum; set => Minimum = value; }
			public CacheKey Level { get => Maximum; set => Maximum = value; }
		}
		/// <summary>
		/// A class, not a struct, so a single instance can be shared between this controller and
		/// the state objects.
		/// </summary>
		public sealed class ControllerData
		{
			public Label2 Interlock2;	// 監視結果
			public PumpController.ParameterSet Parameters;
			public Label2 Bypass;	// ACB3駆動クラス

			public PumpController.ErrorCode LastError;	// 戻り値
			public bool Active;	// デバッグ動作モード設定取得
			public CacheKey Offset;	// 位置情報(計算値)保存用
			public CacheKey Floor;	// 位置情報(読み込み値)保存用
			public ChangeNotice Target;	// ACB3監視クラス
			public CacheKey Ceiling;	// 設定値保存用
			public ChangeNotice Limit;	// モータ状態信号保存用

			/// <summary>
			/// Reset to empty in Initializing and copied to statusText when Active is clear.
			/// </summary>
			public string StatusText;	// 障害(ABSユニットとやりとりするパラメータ)
			public ControlHost Device;
			public CompletionHandler Completed;
			public StatusDisplay View;	// 障害表示用のBox
		}
	}
}

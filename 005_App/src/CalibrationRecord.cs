using System.Collections.Generic;
using HBrdACB3;

namespace App
{
    /// <summary>
    /// The record the connected unit keeps: its header, stored results and settings, and the parts
    /// through which a calibration is written to it and checked. Load reads the record's pages,
    /// the words the unit's board holds.
    /// </summary>
    public sealed class CalibrationRecord
    {
        public readonly HeaderPart Header = new HeaderPart();
        public readonly StatusPart Status = new StatusPart();
        public readonly ResultsPart Results = new ResultsPart();
        public readonly CountersPart Counters = new CountersPart();
        public readonly UnitPart PrimaryUnit = new UnitPart();
        public readonly UnitPart SecondaryUnit = new UnitPart();
        public readonly SupplyPart Supply = new SupplyPart();
        public readonly TimingPart Timing = new TimingPart();
        public readonly ParametersPart Parameters = new ParametersPart();
        public readonly SetupPart Setup = new SetupPart();
        public readonly MeasurementPart Measurement = new MeasurementPart();
        public readonly List<ChannelValue> Channels = new List<ChannelValue>();
        public readonly List<uint> Pages = new List<uint>();
        public readonly CalibratorPart Calibrator = new CalibratorPart();
        public readonly VerifierPart Verifier = new VerifierPart();
        public readonly ChannelPart Channel = new ChannelPart();
        public readonly OptionsPart Options = new OptionsPart();

        /// <summary>Reads the pages while the unit is open; false when it is not.</summary>
        public bool Load()
        {
            Board port = ControlHost.GetInstance().CurrentItem.Port;
            if (port.IsOpen)
            {
                Pages.AddRange(port.Registers);
            }
            return port.IsOpen;
        }

        public sealed class HeaderPart
        {
            public string Title;
            public uint Number;
            public string Model;
            public string FilePath;
            public string Description;
            public string Keyword;
        }

        public sealed class StatusPart
        {
            public string Comment;
            public bool DetailA, DetailB, DetailC, DetailD, DetailE, DetailF, DetailG, DetailH, DetailI, DetailO, DetailZ, DetailAa;
            public bool ButtonE, ButtonJ, ButtonM, ButtonN, ButtonR, ButtonW;
        }

        public sealed class ResultsPart
        {
            public readonly List<bool> Passed = new List<bool>();
        }

        public sealed class CountersPart
        {
            public uint Total;
        }

        public sealed class UnitPart
        {
            public Location Setting;
        }

        public sealed class SupplyPart
        {
            public Location Level;
        }

        public sealed class TimingPart
        {
            public Label2 Interval;
        }

        public sealed class ParametersPart
        {
            public Location Rate;
            public Label2 Period;
            public Location Limit;
            public Location Option;
            public Location Size;
            public readonly List<Location> Positions = new List<Location>();
            public readonly List<Location> Ranges = new List<Location>();
            public readonly List<Location> Flows = new List<Location>();
            public readonly List<Location> Returns = new List<Location>();
        }

        public sealed class SetupPart
        {
            public Location Mode;
            public Location Type;
            public RangeItem Range;
        }

        public sealed class MeasurementPart
        {
            public ChoiceItem Selection;
            public Frame Reading;
        }

        public sealed class ChannelValue
        {
            public Location Value;
        }

        /// <summary>Writes calibration values into the unit's parameters of the device DeviceId names.</summary>
        public sealed class CalibratorPart
        {
            public uint DeviceId;

            public bool WriteValue(uint index, double value)
            {
                Dictionary<(uint, uint), double> parameters = ControlHost.GetInstance().CurrentItem.Parameters;
                parameters[(DeviceId, index)] = value;
                return parameters[(DeviceId, index)] == value;
            }

            /// <summary>A measurement is taken once the unit reads stable.</summary>
            public bool Measure() => ControlHost.GetInstance().CurrentItem.Monitor.IsStable();
        }

        /// <summary>The calibration passes when the unit reports no fault.</summary>
        public sealed class VerifierPart
        {
            public bool Passed;

            public bool Check() => Passed = !ControlHost.GetInstance().IsFaulted;
        }

        /// <summary>The channel the unit is set to: its setpoint and the value it reached.</summary>
        public sealed class ChannelPart
        {
            public DecimalBinding Setpoint;
            public DecimalBinding Actual;

            /// <summary>The setpoint in the style of the reached value.</summary>
            public DecimalBinding Convert(DecimalBinding setpoint) => new DecimalBinding(setpoint.GetValue(Actual.Kind), Actual.Kind);
        }

        public sealed class OptionsPart
        {
            public bool IsLocked;

            /// <summary>Reads the lock from the unit: locked while it holds.</summary>
            public void Reload() => IsLocked = ControlHost.GetInstance().CurrentItem.Options.Hold;
        }

        /// <summary>The unit's licence: its mode and the values stamped into it.</summary>
        public sealed class LicenseData
        {
            public enum LicenseMode
            {
                None
            }

            private double[] key;

            public LicenseMode Mode;
            public Label2 PrimaryStamp;
            public Label2 SecondaryStamp;
            public Label2 TertiaryStamp;
            public Anchor PrimaryAnchor;
            public Anchor SecondaryAnchor;
            public Accumulator UsageCounter;

            /// <summary>
            /// Holds only for the calibration offset and slope the licence key was issued for; no
            /// key is ever set, so it never holds.
            /// </summary>
            public bool Verify(double offset, double slope) => key != null && key[0] == offset && key[1] == slope;
        }
    }
}

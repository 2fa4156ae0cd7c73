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

        /// <summary>Reads the pages while the unit is open, and the parts from them; false when it is not.</summary>
        public bool Load()
        {
            Board port = ControlHost.GetInstance().CurrentItem.Port;
            if (port.IsOpen)
            {
                Pages.AddRange(port.Registers);
                Read(new Words(Pages));
            }
            return port.IsOpen;
        }

        /// <summary>
        /// The parts lie in the pages one after the other, in the order they are declared here.
        /// </summary>
        private void Read(Words w)
        {
            Header.Title = w.Text();
            Header.Number = w.Next();
            Header.Model = w.Text();
            Header.FilePath = w.Text();
            Header.Description = w.Text();
            Header.Keyword = w.Text();
            Status.Comment = w.Text();
            Status.DetailA = w.Flag(); Status.DetailB = w.Flag(); Status.DetailC = w.Flag(); Status.DetailD = w.Flag();
            Status.DetailE = w.Flag(); Status.DetailF = w.Flag(); Status.DetailG = w.Flag(); Status.DetailH = w.Flag();
            Status.DetailI = w.Flag(); Status.DetailO = w.Flag(); Status.DetailZ = w.Flag(); Status.DetailAa = w.Flag();
            Status.ButtonE = w.Flag(); Status.ButtonJ = w.Flag(); Status.ButtonM = w.Flag();
            Status.ButtonN = w.Flag(); Status.ButtonR = w.Flag(); Status.ButtonW = w.Flag();
            w.List(Results.Passed, w.Flag);
            Counters.Total = w.Next();
            PrimaryUnit.Setting = w.Location();
            SecondaryUnit.Setting = w.Location();
            Supply.Level = w.Location();
            Timing.Interval = new Label2(w.Amount(), (Label2.TokenKind)w.Next());
            Parameters.Rate = w.Location();
            Parameters.Period = new Label2(w.Amount(), (Label2.TokenKind)w.Next());
            Parameters.Limit = w.Location();
            Parameters.Option = w.Location();
            Parameters.Size = w.Location();
            w.List(Parameters.Positions, w.Location);
            w.List(Parameters.Ranges, w.Location);
            w.List(Parameters.Flows, w.Location);
            w.List(Parameters.Returns, w.Location);
            Setup.Mode = w.Location();
            Setup.Type = w.Location();
            Setup.Range = new RangeItem(w.Amount(), w.Amount(), (RangeItem.ItemKind)w.Next());
            Measurement.Selection = new ChoiceItem(w.Amount(), (ChoiceItem.ItemKind)w.Next());
            Measurement.Reading = new Frame(w.Amount(), (Frame.FrameKind)w.Next());
            w.List(Channels, () => new ChannelValue { Value = w.Location() });
        }

        /// <summary>
        /// Reads the pages' words in turn: a number or a flag takes one word, an amount the bits of
        /// a float, its unit the next word, a text its length and then one character a word, a list
        /// its count and then its items.
        /// </summary>
        private sealed class Words
        {
            private readonly List<uint> words;
            private int at;

            public Words(List<uint> words)
            {
                this.words = words;
            }

            public uint Next() => words[at++];

            public bool Flag() => Next() != 0;

            public double Amount() => System.BitConverter.ToSingle(System.BitConverter.GetBytes(Next()), 0);

            public Location Location() => new Location(Amount(), (Location.Unit)Next());

            public string Text()
            {
                char[] text = new char[Next()];
                for (int i = 0; i < text.Length; i++)
                {
                    text[i] = (char)Next();
                }
                return new string(text);
            }

            public void List<T>(List<T> list, System.Func<T> item)
            {
                list.Clear();
                for (uint count = Next(); count > 0; count--)
                {
                    list.Add(item());
                }
            }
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

/*
 * Runs one round of an iterative output adjustment. On construction it computes a new output from
 * the recorded result points, stores it, then configures and starts the controller; Complete then
 * decides whether to stay, end or restart. CalculateOutput steps from the last recorded point
 * toward a target input inside Context.Range, then may apply a correction, limits the change from
 * Context.LastOutput and applies a floor. Each construction appends one point to
 * Context.Results.Points and logs the figures. State lives in the shared session Context and in
 * the static ProcessState.Finished flag, which both the constructor and Complete set.
 */
using System;

namespace App {
	public sealed class SolverStep : ProcessState {
		public SolverStep(DocumentModel.SessionData session) : base(session) {
			label = StringTable.GetString(72005);
			Context = session;
			// Each new step restarts its countdown from StepDuration, and Complete then counts
			// RemainingTime down on each call.
			Context.RemainingTime = Context.StepDuration;
			Context.ActiveSetting = Context.DefaultSetting;
			// CalculateOutput must run before Configure, because Configure receives Context.Points
			// with the value stored here; it also appends to Context.Results.Points, so building
			// this step records a point.
			Context.Points[ResourceLookup.GetFlag(76732)] = CalculateOutput();
			BindRequest();
			bool configured = Context.Controller.Configure(Context.Description, Context.IsChecked, Context.Alignment, Context.Demand, Context.Points, Context.LimitLabel);
			Context.Controller.Start();
			// Finished is static on ProcessState, so every state sees this value, not only this
			// instance.
			ProcessState.Finished = ResourceLookup.GetFlag(76736) != 0;
		}

		public override ProcessState Advance() {
			// Advance only passes the controller's current dimension, the results channel and the
			// range to the state helper, and always stays in this state; transitions happen only
			// in Complete.
			bool updated = StateHelper.TryUpdateState<Dimension>(Context.Controller.CurrentDimension, ResourceLookup.GetFlag(76208), Context.Results.Channel, Context.Range);
			return this;
		}

		public override ProcessState Complete() {
			// While Finished is set, Complete returns this without running any of the checks
			// below.
			if (ProcessState.Finished) {
				return this;
			}

			ProcessState.Finished = ResourceLookup.GetFlag(76212) != 0;
			// The ending checks run in order: first a stored point value below a limit, then too
			// many recorded points. The first one that holds sets Context.Error and hands off to
			// EndState.
			if (Label2.LessThan(Context.Points[ResourceLookup.GetFlag(76216)], new Label2(ResourceLookup.GetValue(76220), (Label2.TokenKind)ResourceLookup.GetFlag(76228)))) {
				Context.Error = (TestStep.ErrorType) ResourceLookup.GetFlag(76232);
				return new EndState(Context);
			}

			// The count includes the point this step's constructor appended, so each constructed
			// step uses up one attempt.
			if (Holder0392.Count(Context.Results.Points) > Context.Attempts.Maximum.ValueIn((ComparableValue.DateStyle) ResourceLookup.GetFlag(76236))) {
				Context.Error = (TestStep.ErrorType) ResourceLookup.GetFlag(76240);
				return new EndState(Context);
			}

			// While RemainingTime is above one threshold it drops by a fixed amount per call. At
			// or below the other threshold the process moves to StartState8. If neither comparison
			// holds, the step stays.
			if (Label2.GreaterThan(Context.RemainingTime, new Label2(ResourceLookup.GetValue(76244), (Label2.TokenKind)ResourceLookup.GetFlag(76252)))) {
				Context.RemainingTime = Label2.Subtract(Context.RemainingTime, new Label2(ResourceLookup.GetValue(76256), (Label2.TokenKind)ResourceLookup.GetFlag(76264)));
			} else if (Label2.LessOrEqual(Context.RemainingTime, new Label2(ResourceLookup.GetValue(76268), (Label2.TokenKind)ResourceLookup.GetFlag(76276)))) {
				return new StartState8(Context);
			}

			ProcessState.Finished = ResourceLookup.GetFlag(76280) != 0;
			return this;
		}

		private Label2 CalculateOutput() {
			// ratio keeps this looked-up value unless the two-point slope below replaces it, and
			// it is logged either way.
			double ratio = ResourceLookup.GetValue(76284);
			Dimension delta = new Dimension(ResourceLookup.GetValue(76292), ResourceLookup.GetValue(76300), (Dimension.ElementKind)ResourceLookup.GetFlag(76308));
			Dimension target = new Dimension(ResourceLookup.GetValue(76312), ResourceLookup.GetValue(76320), (Dimension.ElementKind)ResourceLookup.GetFlag(76328));
			Label2 output = new Label2(ResourceLookup.GetValue(76332), (Label2.TokenKind)ResourceLookup.GetFlag(76340));
			Label2 step = new Label2(ResourceLookup.GetValue(76344), (Label2.TokenKind)ResourceLookup.GetFlag(76352));
			Label2 correction = new Label2(ResourceLookup.GetValue(76356), (Label2.TokenKind)ResourceLookup.GetFlag(76364));
			Label2 uncorrected = new Label2(ResourceLookup.GetValue(76368), (Label2.TokenKind)ResourceLookup.GetFlag(76376));
			Label2 corrected = new Label2(ResourceLookup.GetValue(76380), (Label2.TokenKind)ResourceLookup.GetFlag(76388));
			bool clamped = (byte)ResourceLookup.GetFlag(76392) != 0;
			// target sits between Range.Minimum and Range.Maximum at a fraction set by the
			// divisor; for example, a divisor of 2 with a range of 0 to 10 gives 5.
			target = Dimension.Add(Dimension.Divide(Dimension.Subtract(Context.Range.Maximum, Context.Range.Minimum), ResourceLookup.GetValue(76396)), Context.Range.Minimum);
			DocumentModel.SlotInfo lastPoint = ListAccess.Get(Context.Results.Points, Holder0392.Count(Context.Results.Points) - ResourceLookup.GetFlag(76404));
			// previousPoint starts equal to lastPoint so the log still has a value when the slope
			// branch is skipped.
			DocumentModel.SlotInfo previousPoint = lastPoint;
			delta = Dimension.Subtract(target, lastPoint.Input);
			DocumentModel.SlotInfo point;
			double inputChange;
			double outputChange;
			// At the looked-up point count no slope is used. The step is a stored output scaled by
			// Factor, and it is rebuilt with an extra multiplier when the last input already
			// exceeds target.
			if (Holder0392.Count(Context.Results.Points) == ResourceLookup.GetFlag(76408)) {
				step = Label2.Multiply(ListAccess.Get(Context.Results.Points, ResourceLookup.GetFlag(76412)).Output, Context.Factor.ValueIn((Anchor.AnnotationKind) ResourceLookup.GetFlag(76416)));
				output = Label2.Add(lastPoint.Output, step);
				if (Dimension.GreaterThan(lastPoint.Input, target)) {
					step = Label2.Multiply(Label2.Multiply(ResourceLookup.GetValue(76420), ListAccess.Get(Context.Results.Points, ResourceLookup.GetFlag(76428)).Output), Context.Factor.ValueIn((Anchor.AnnotationKind) ResourceLookup.GetFlag(76432)));
					output = Label2.Add(lastPoint.Output, step);
				}
			} else {
				step = Label2.Multiply(ListAccess.Get(Context.Results.Points, ResourceLookup.GetFlag(76436)).Output, Context.Factor.ValueIn((Anchor.AnnotationKind) ResourceLookup.GetFlag(76440)));
				output = Label2.Add(lastPoint.Output, step);
				// Otherwise the step comes from the slope between the two latest points. For
				// example, previous (input 4, output 10) and last (input 2, output 6) give a ratio
				// of 2; with delta 3 the step is 6 and output becomes 12.
				previousPoint = ListAccess.Get(Context.Results.Points, Holder0392.Count(Context.Results.Points) - ResourceLookup.GetFlag(76444));
				inputChange = previousPoint.Input.ValueIn((Dimension.ElementKind)ResourceLookup.GetFlag(76448), ResourceLookup.GetValue(76452)) - lastPoint.Input.ValueIn((Dimension.ElementKind)ResourceLookup.GetFlag(76460), ResourceLookup.GetValue(76464));
				outputChange = previousPoint.Output.ValueIn((Label2.TokenKind)ResourceLookup.GetFlag(76472)) - lastPoint.Output.ValueIn((Label2.TokenKind)ResourceLookup.GetFlag(76476));
				// The slope is used only when the inputs differ by more than a threshold, which
				// keeps the division away from zero; otherwise the Factor-based step stands.
				if (MathHelper.Abs(inputChange) > ResourceLookup.GetValue(76480)) {
					ratio = outputChange / inputChange;
					step = new Label2(delta.ValueIn((Dimension.ElementKind)ResourceLookup.GetFlag(76488), ResourceLookup.GetValue(76492)) * ratio, (Label2.TokenKind)ResourceLookup.GetFlag(76500));
					output = Label2.Add(lastPoint.Output, step);
				}
			}

			// When the count equals the looked-up value, a looked-up flag alone decides. Otherwise
			// the correction applies only if the magnitude of the last input exceeds a threshold.
			if ((Holder0392.Count(Context.Results.Points) == ResourceLookup.GetFlag(76504) ? ResourceLookup.GetFlag(76528) : MathHelper.Abs(lastPoint.Input.ValueIn((Dimension.ElementKind)ResourceLookup.GetFlag(76508), ResourceLookup.GetValue(76512))) > ResourceLookup.GetValue(76520) ? 1 : 0) != 0) {
				correction = Label2.Multiply(step, Context.Correction.ValueIn((Anchor.AnnotationKind) ResourceLookup.GetFlag(76532)));
				uncorrected = output;
				// This swaps the raw step for its scaled version: output 12, step 6 and Correction
				// 0.5 give 12 - 6 + 3 = 9.
				corrected = Label2.Add(Label2.Subtract(uncorrected, step), correction);
				output = corrected;
			} else {
				// Without the correction, the logged correction equals the raw step and output is
				// left unchanged.
				correction = step;
				uncorrected = output;
				corrected = uncorrected;
			}

			// The change from Context.LastOutput is held within bounds that are multiples of
			// Tolerance.Maximum. Past either bound, output becomes LastOutput plus or minus that
			// multiple, and clamped is set for the log.
			double deviation = output.ValueIn((Label2.TokenKind)ResourceLookup.GetFlag(76536)) - Context.LastOutput.ValueIn((Label2.TokenKind)ResourceLookup.GetFlag(76540));
			if (deviation > ResourceLookup.GetValue(76544) * Context.Tolerance.Maximum.ValueIn((Label2.TokenKind)ResourceLookup.GetFlag(76552))) {
				clamped = (byte)ResourceLookup.GetFlag(76556) != 0;
				output = Label2.Add(Context.LastOutput, new Label2(ResourceLookup.GetValue(76560) * Context.Tolerance.Maximum.ValueIn((Label2.TokenKind)ResourceLookup.GetFlag(76568)), (Label2.TokenKind)ResourceLookup.GetFlag(76572)));
			} else if (deviation < ResourceLookup.GetValue(76576) * Context.Tolerance.Maximum.ValueIn((Label2.TokenKind)ResourceLookup.GetFlag(76584))) {
				clamped = (byte)ResourceLookup.GetFlag(76588) != 0;
				output = Label2.Subtract(Context.LastOutput, new Label2(ResourceLookup.GetValue(76592) * Context.Tolerance.Maximum.ValueIn((Label2.TokenKind)ResourceLookup.GetFlag(76600)), (Label2.TokenKind)ResourceLookup.GetFlag(76604)));
			}

			// This floor is applied after the tolerance clamp, so it can move output beyond the
			// tolerance bound.
			if (Label2.LessThan(output, new Label2(ResourceLookup.GetValue(76608), (Label2.TokenKind)ResourceLookup.GetFlag(76616)))) {
				output = new Label2(ResourceLookup.GetValue(76620), (Label2.TokenKind)ResourceLookup.GetFlag(76628));
			}

			// The appended point carries only Output; its Input is not set here.
			point = new DocumentModel.SlotInfo();
			point.Output = output;
			DocumentModel.MessageCallback logger = Context.Logger;
			string format = StringTable.GetString(71565);
			// args and items are the same array. Each slot index is looked up, and the slots fill
			// the format string passed to the logger.
			object[] args = new object[ResourceLookup.GetFlag(76632)];
			object[] items = args;
			int firstIndex = ResourceLookup.GetFlag(76636);
			{
				int count = Holder0392.Count(Context.Results.Points);
				items[firstIndex] = Formatter2.ToText(ref count, StringTable.GetString(13350));
				args[ResourceLookup.GetFlag(76640)] = previousPoint.Input.Format(ResourceLookup.GetFlag(76644));
				args[ResourceLookup.GetFlag(76648)] = lastPoint.Input.Format(ResourceLookup.GetFlag(76652));
				args[ResourceLookup.GetFlag(76656)] = previousPoint.Output.Format(ResourceLookup.GetFlag(76660));
				args[ResourceLookup.GetFlag(76664)] = lastPoint.Output.Format(ResourceLookup.GetFlag(76668));
				args[ResourceLookup.GetFlag(76672)] = SingletonHolder119.ToText(ref ratio, StringTable.GetString(71973));
				args[ResourceLookup.GetFlag(76676)] = delta.Format(ResourceLookup.GetFlag(76680));
				args[ResourceLookup.GetFlag(76684)] = step.Format(ResourceLookup.GetFlag(76688));
				args[ResourceLookup.GetFlag(76692)] = Context.Correction.Format(StringTable.GetString(5945));
				args[ResourceLookup.GetFlag(76696)] = correction.Format(ResourceLookup.GetFlag(76700));
				args[ResourceLookup.GetFlag(76704)] = uncorrected.Format(ResourceLookup.GetFlag(76708));
				args[ResourceLookup.GetFlag(76712)] = corrected.Format(ResourceLookup.GetFlag(76716));
				args[ResourceLookup.GetFlag(76720)] = output.Format(ResourceLookup.GetFlag(76724));
				args[ResourceLookup.GetFlag(76728)] = clamped ? StringTable.GetString(71984) : "";
				SingletonHolder0712.Invoke(logger, SingletonHolder100.Format(format, args));
				// The point is appended after logging, so the count shown in the log is the count
				// from before this step.
				Holder0192.Add(Context.Results.Points, point);
				return output;
			}
		}
	}
}

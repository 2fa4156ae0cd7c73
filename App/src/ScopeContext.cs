/*
 * Constructing this state calls the base LogState and then activates the given context; Advance
 * and Hold both return the same instance, so once reached it is never left.
 */
namespace App {
	public sealed class ScopeContext : ActivationState {
		private ProductInfo.IActivationContext context;
		protected string displayName = StringTable.GetString(12823);

		public ScopeContext(ProductInfo.IActivationContext activationContext)
			: base(activationContext) {
			base.LogState();
			this.context = activationContext;
			// Activation happens after logging, so the logged state predates activation.
			this.context.Activate();
		}
		protected override string Detail {
			get {
				return StringTable.GetString(12766);
			}
		}
		public override string Name {
			get {
				return this.displayName;
			}
		}
		public override ActivationState Advance() {
			return this;
		}
		public override ActivationState Hold() {
			return this;
		}
	}
}

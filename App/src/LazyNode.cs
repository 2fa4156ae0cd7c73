using System.Text;
using System.Windows.Forms;
using HClsGenFn;
using HStatistics;

namespace App
{
	public sealed class LazyNode : ChainNode
	{
		private ChainNode nextNode;
		public LazyNode(ScriptSession.SessionState d) : base(d)
		{
			Title = StringTable.GetString(71342);
			CheckEvents();
			// Any nonzero stored flag makes the step visible.
			State.IsVisibleState = ResourceLookup.GetFlag(85976) != 0;
			// Built once, so every direction returns this same Loader, sharing this node's State.
			nextNode = new Loader(State);
		}

		public override ChainNode GetSelf()
		{
			return this;
		}
		public override ChainNode AsNode()
		{
			return this;
		}

		public override ChainNode GetLeft()
		{
			// Each direction runs any pending callback before handing over to the loader; a null
			// callback is skipped.
			if (State.CompletedCallback != null)
			{
				Holder0202.Run(State.CompletedCallback);
			}
			return nextNode;
		}

		public override ChainNode GetRight()
		{
			if (State.CompletedCallback != null)
			{
				Holder0202.Run(State.CompletedCallback);
			}
			return nextNode;
		}

		public override ChainNode GetParent()
		{
			if (State.CompletedCallback != null)
			{
				Holder0202.Run(State.CompletedCallback);
			}
			return nextNode;
		}

		public override ChainNode GetChild()
		{
			if (State.CompletedCallback != null)
			{
				Holder0202.Run(State.CompletedCallback);
			}
			return nextNode;
		}
		void CheckEvents()
		{
			bool handled=State.StateEvents.Check();
		}
	}
}

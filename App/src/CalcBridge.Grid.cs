namespace App
{
	public sealed partial class CalcBridge : TestStep
	{
		private bool IsBlocking(CalcBridge.Orientation orientation)
		{
			bool blocking = ResourceLookup.GetFlag(72104) != 0;
			// Orientation zero skips the range test and uses the second flag. So does any
			// orientation whose offset lands in 0 to 7.
			if ((int)orientation != 0)
			{
				switch ((int)orientation - ResourceLookup.GetFlag(72108))
				{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
					break;
				default:
					return blocking;
				}
			}
			blocking = (ResourceLookup.GetFlag(72112) != 0);
			return blocking;
		}

		public void InitializeCells()
		{
			// The step read here must be positive, or the loop never ends.
			for (int i = ResourceLookup.GetFlag(72116); i < this.Cells.Length; i += ResourceLookup.GetFlag(72160))
			{
				this.Cells[i].Mode = (CalcBridge.CellState)ResourceLookup.GetFlag(72120);
				this.Cells[i].Iteration = ResourceLookup.GetFlag(72124);
				this.Cells[i].Retries = ResourceLookup.GetFlag(72128);
				this.Cells[i].Attempts = ResourceLookup.GetFlag(72132);
				this.Cells[i].Elapsed = ResourceLookup.GetDouble(72136);
				this.Cells[i].Residual = ResourceLookup.GetDouble(72144);
				this.Cells[i].Tolerance = ResourceLookup.GetDouble(72152);
			}
			// These writes must come after the loop, because the loop resets Retries on every cell
			// it visits. Each index read here must lie within Cells.
			this.Cells[ResourceLookup.GetFlag(72164)].Retries = ResourceLookup.GetFlag(72168);
			this.Cells[ResourceLookup.GetFlag(72172)].Retries = ResourceLookup.GetFlag(72176);
			this.Cells[ResourceLookup.GetFlag(72180)].Retries = ResourceLookup.GetFlag(72184);
			this.Cells[ResourceLookup.GetFlag(72188)].Retries = ResourceLookup.GetFlag(72192);
			this.Cells[ResourceLookup.GetFlag(72196)].Retries = ResourceLookup.GetFlag(72200);
			this.Cells[ResourceLookup.GetFlag(72204)].Retries = ResourceLookup.GetFlag(72208);
			this.Cells[ResourceLookup.GetFlag(72212)].Retries = ResourceLookup.GetFlag(72216);
			this.Cells[ResourceLookup.GetFlag(72220)].Retries = ResourceLookup.GetFlag(72224);
		}

		public void InitializeGrid()
		{
			// The bounds come from the table, not from Grid, so they must fit its dimensions.
			for (int i = ResourceLookup.GetFlag(72228); i < ResourceLookup.GetFlag(72288); i += ResourceLookup.GetFlag(72284))
			{
				for (int j = ResourceLookup.GetFlag(72232); j < ResourceLookup.GetFlag(72280); j += ResourceLookup.GetFlag(72276))
				{
					this.Grid[i, j].Mode = (CalcBridge.CellState)ResourceLookup.GetFlag(72236);
					this.Grid[i, j].Iteration = ResourceLookup.GetFlag(72240);
					this.Grid[i, j].Retries = ResourceLookup.GetFlag(72244);
					this.Grid[i, j].Attempts = ResourceLookup.GetFlag(72248);
					this.Grid[i, j].Elapsed = ResourceLookup.GetDouble(72252);
					this.Grid[i, j].Residual = ResourceLookup.GetDouble(72260);
					this.Grid[i, j].Tolerance = ResourceLookup.GetDouble(72268);
				}
			}
		}

		private bool IsEvenIndex(int index)
		{
			// The divisor must be nonzero. In C# a negative index gives a negative remainder.
			return index % ResourceLookup.GetFlag(72292) == ResourceLookup.GetFlag(72296);
		}

		private int GetFrameIndex(CalcBridge.Orientation orientation)
		{
			int num = ResourceLookup.GetFlag(72300);
			switch ((int)orientation - ResourceLookup.GetFlag(72304))
			{
			case 0:
				num = ResourceLookup.GetFlag(72308);
				break;
			case 1:
				num = ResourceLookup.GetFlag(72312);
				break;
			case 2:
				num = ResourceLookup.GetFlag(72316);
				break;
			case 3:
				num = ResourceLookup.GetFlag(72320);
				break;
			case 4:
				num = ResourceLookup.GetFlag(72324);
				break;
			case 5:
				num = ResourceLookup.GetFlag(72328);
				break;
			case 6:
				num = ResourceLookup.GetFlag(72332);
				break;
			case 7:
				num = ResourceLookup.GetFlag(72336);
				break;
			}
			// Orientations outside the eight cases keep the default value read first.
			return num;
		}

		private int FindKindIndex()
		{
			for (int i = ResourceLookup.GetFlag(72340); i < this.Cells.Length; i += ResourceLookup.GetFlag(72348))
			{
				if (this.Cells[i].Mode == (CalcBridge.CellState)ResourceLookup.GetFlag(72344))
				{
					return i;
				}
			}
			// This value is returned when no cell matches, including when Cells is empty.
			return ResourceLookup.GetFlag(72352);
		}
	}
}

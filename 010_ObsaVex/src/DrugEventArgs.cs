/*
 * Event arguments that carry the index key of one drug; the key can also be reassigned after
 * construction.
 */
namespace ObsaVex
{
	using NetCommonLib;
	using System;

	public class DrugEventArgs : System.EventArgs
	{
		public DrugEventArgs(int indexKey)
		{
			this.drugIndexKey = indexKey;
		}

		public int DrugIndexKey
		{
			get
			{
				return this.drugIndexKey;
			}
			set
			{
				this.drugIndexKey = value;
			}
		}

		private int drugIndexKey;
	}
}

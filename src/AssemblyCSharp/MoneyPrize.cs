/*
 * Abstract prize holding a fixed money amount; subclasses name the money type and may extend
 * collecting.
 */
namespace AssemblyCSharp
{
	public abstract class MoneyPrize : BasePrize
	{
		private int count;

		public MoneyPrize (int moneyCount)
		{
			count = moneyCount;
		}

		public abstract MoneyType getMoneyType();

		public int getValue(){
			return count;
		}


		public virtual void onCollect(){
			
		}
	}
}

/*
 * Money prize whose type is always gold; collecting does only what the base does.
 */
namespace AssemblyCSharp
{
	public class GoldPrize : MoneyPrize
	{
		public GoldPrize (int count) : base (count)
		{
			
		}

		public override MoneyType getMoneyType(){
			return MoneyType.GOLD;
		}


		public override void onCollect() {
			base.onCollect ();
		}
	}
}

/*
 * Seven product identifiers, numbered zero to six in declaration order.
 */
namespace SOLVONIX
{
	public enum ProductName
	{
		SubSync2,
		SymSync,
		WfSync,
		AllegroPriceWars,
		SymSyncPro,
		PriceWizard,
		OpSync
	}
}

/*
 * Stores a decimal Rate next to BaseCurrency and Symbol strings, one rate for each row.
 */
using OA.Mobile.Framework.Data;

namespace SOLVORO.Mobile.Data.Entity
{
	public class CurrencyRate : BaseEntity
	{
		public string BaseCurrency { get; set; }
		public string Symbol { get; set; }
		public decimal Rate { get; set; }
	}
}

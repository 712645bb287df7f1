/*
 * Il catalogo del negozio a soldi veri dato a SoomlaStore: la valuta currency_muffin e i quattro
 * pacchetti di crediti che GestioneAcquisti compra sul market.
 */
namespace Soomla.Store.Example
{
	public class MuffinRushAssets : IStoreAssets
	{
		public const string VALUTA = "currency_muffin";

		public VirtualCurrency[] GetCurrencies ()
		{
			return new VirtualCurrency[] { new VirtualCurrency ("Muffin", "Valuta del gioco", VALUTA) };
		}

		public VirtualCurrencyPack[] GetCurrencyPacks ()
		{
			return new VirtualCurrencyPack[] {
				Pacchetto ("crediti089", 0.89),
				Pacchetto ("crediti149", 1.49),
				Pacchetto ("crediti399", 3.99),
				Pacchetto ("crediti599", 5.99)
			};
		}

		static VirtualCurrencyPack Pacchetto (string id, double prezzo)
		{
			return new VirtualCurrencyPack ("Crediti " + prezzo, "Pacchetto di crediti", id, 1, VALUTA, new PurchaseWithMarket (id, prezzo));
		}
	}
}

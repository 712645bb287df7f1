/*
 * Connects Soomla purchases to the game's credit balance. Start subscribes onItemPurchased and
 * initializes the store, and clicks on named buttons call BuyItem. Credits go to the PlayerPrefs
 * key Crediti from the purchase event and, for three of the buttons, also when the currency_muffin
 * balance rises across the call.
 */
using UnityEngine;
using Soomla.Store;
using System;
using UnityEngine.Analytics;

namespace Soomla.Store.Example
{
    public class GestioneAcquisti : MonoBehaviour
    {
		/// <summary>
		/// Credits granted per pack, set in the Inspector; each maps to one item id below.
		/// </summary>
		public int aggiuntaDa089;
		public int aggiuntaDa149;
		public int aggiuntaDa389;
		public int aggiuntaDa589;
        void Start()
        {
            // The handler is attached before the store is initialized.
            StoreEvents.OnItemPurchased += onItemPurchased;
            SoomlaStore.Initialize(new MuffinRushAssets());
        }
		/// <summary>
		/// Matches the item id, adds that pack's credits and reports the sale to Unity Analytics at
		/// a fixed euro price; unknown ids change nothing.
		/// </summary>
		public void onItemPurchased(PurchasableVirtualItem pvi, string payload){
			if(pvi.ItemId=="crediti089"){
				PlayerPrefs.SetInt("Crediti",PlayerPrefs.GetInt("Crediti")+aggiuntaDa089);
				Analytics.Transaction("Crediti da 0,89",0.89m,"EUR");
			}
			if(pvi.ItemId=="crediti149"){
				PlayerPrefs.SetInt("Crediti",PlayerPrefs.GetInt("Crediti")+aggiuntaDa149);
				Analytics.Transaction("Crediti da 1,49",1.49m,"EUR");
			}
			if(pvi.ItemId=="crediti399"){
				PlayerPrefs.SetInt("Crediti",PlayerPrefs.GetInt("Crediti")+aggiuntaDa389);
				Analytics.Transaction("Crediti da 3,89",3.89m,"EUR");
			}
			if(pvi.ItemId=="crediti599"){
				PlayerPrefs.SetInt("Crediti",PlayerPrefs.GetInt("Crediti")+aggiuntaDa589);
				Analytics.Transaction("Crediti da 5,89",5.89m,"EUR");
			}
		}
		void Update ()
		{
			if (Input.GetMouseButtonDown (0)) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					// Buttons are recognized by GameObject name, so a renamed button no longer
					// matches.
					if (hit.collider.gameObject.name == "Acquista089") {
						try { 
							StoreInventory.BuyItem ("crediti089"); 
						} catch (Exception e) { 
							print("SOOMLA/UNITY " + e.Message); 
						}
					}
					if (hit.collider.gameObject.name == "Acquista149") {
						// Balance is read before the purchase; credits are added only if
						// currency_muffin is higher once BuyItem returns or throws, for example 10
						// before and 15 after.
						int buona=StoreInventory.GetItemBalance("currency_muffin");
						try { 
							StoreInventory.BuyItem ("crediti149"); 
						} catch (Exception e) { 
							print("SOOMLA/UNITY " + e.Message); 
						}
						if(StoreInventory.GetItemBalance("currency_muffin")>buona){
							PlayerPrefs.SetInt("Crediti",PlayerPrefs.GetInt("Crediti")+aggiuntaDa149);
						}
					}
					if (hit.collider.gameObject.name == "Acquista389") {
						int buona=StoreInventory.GetItemBalance("currency_muffin");
						try { 
							StoreInventory.BuyItem ("crediti399"); 
						} catch (Exception e) { 
							print("SOOMLA/UNITY " + e.Message); 
						}
						if(StoreInventory.GetItemBalance("currency_muffin")>buona){
							PlayerPrefs.SetInt("Crediti",PlayerPrefs.GetInt("Crediti")+aggiuntaDa389);
						}
					
					}
					if (hit.collider.gameObject.name == "Acquista589") {
						int buona=StoreInventory.GetItemBalance("currency_muffin");
						try { 
							StoreInventory.BuyItem ("crediti599"); 
						} catch (Exception e) { 
							print("SOOMLA/UNITY " + e.Message); 
						}
						if(StoreInventory.GetItemBalance("currency_muffin")>buona){
							PlayerPrefs.SetInt("Crediti",PlayerPrefs.GetInt("Crediti")+aggiuntaDa589);
						}
					}
			
				}
			}
		}
    }
}

/*
 * Legge la risposta della Graph API con i punteggi ({"data":[{"score":n,"user":{"id":..,"name":..}}]})
 * in una lista di voci, ognuna un Dictionary<string,object>. Una risposta vuota o senza dati dà
 * una lista vuota.
 */
using System.Collections.Generic;
using Facebook.MiniJSON;

public static class Util {

	public static List<object> DeserializeScores (string risposta) {
		Dictionary<string, object> dati = Json.Deserialize(risposta) as Dictionary<string, object>;
		object punteggi;
		if (dati != null && dati.TryGetValue("data", out punteggi) && punteggi is List<object>) {
			return (List<object>)punteggi;
		}
		return new List<object>();
	}
}

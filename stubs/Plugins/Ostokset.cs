// Stand-in for the in-app purchase plugin (the billing service is not rebuilt): sits on the
// PeliController object and answers every purchase as not paid, so nothing is bought. Only a
// test's own code can set maksaa; then the purchase is reported as paid (OstaVC).
using UnityEngine;

public class Ostokset : MonoBehaviour
{
	public static bool maksaa;

	private static readonly string[] tuotteet = { "virtual_cards_25", "virtual_cards_120", "virtual_cards_500", "virtual_cards_2000" };

	public void OstaTavaraDM(string tuote)
	{
		int nro = System.Array.IndexOf(tuotteet, tuote) + 1;
		if (!maksaa || nro == 0)
		{
			Debug.Log("Purchase: " + tuote + " not paid (no billing service)");
			return;
		}
		Debug.Log("Purchase: " + tuote + " paid");
		SendMessage("OstaVC", nro);
	}
}

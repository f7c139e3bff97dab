/*
 * Picks random lines of text (with \n line breaks) and first names from fixed string tables. Each
 * public method passes one table to Arvo, which draws a uniform index with Random.Range.
 */
using UnityEngine;

public static class Tietoja {

	static string[] kohteliaisuudet = {"Here you go!", "Have a nice\nday!", "Take care!", "Buy yourself\nsomething nice!", "Good luck!"};
	static string[] pyynnot = {"Spare some\nchange?", "Any coins\nfor me?", "Please,\njust one coin!", "I haven't eaten\ntoday...", "Help a guy\nout?"};
	static string[] positKommentit = {"Let's do\nthis!", "Ready to\nwork!", "Good\nmorning!", "I love\nthis job!"};
	static string[] negatKommentit = {"Work again...", "I'm so\ntired...", "Not this\nagain.", "Is it Friday\nyet?"};
	static string[] nimet = {"Pat", "John", "Mike", "Tom", "Bob", "Jack", "Sam", "Leo", "Max", "Ben"};
	static string[] nimetN = {"Anna", "Mary", "Lucy", "Emma", "Kate", "Sara", "Lisa", "Amy", "Eva", "Nina"};
	/// <summary>
	/// One pair of lines per trade, indexed by the number given to ArvoTyontekijanKommentti. The
	/// table has 13 rows, so valid numbers are 0..12.
	/// </summary>
	static string[][] ammattiKommentit = {
		new string[] {"Safety\nfirst!", "Hard hat,\nhard work!"},
		new string[] {"Special\ndelivery!", "So many\nletters..."},
		new string[] {"I need\ninspiration.", "This is\nart!"},
		new string[] {"Something\nsmells good!", "Who wants\nsoup?"},
		new string[] {"Abracadabra!", "Pick a card!"},
		new string[] {"Eureka!", "For science!"},
		new string[] {"Say aah!", "An apple\na day..."},
		new string[] {"Have you tried\nrestarting it?", "It works on\nmy machine!"},
		new string[] {"Buy low,\nsell high!", "Money never\nsleeps."},
		new string[] {"Grow, little\nflowers!", "Nice weather\nfor roses."},
		new string[] {"Stop the\npresses!", "Any news?"},
		new string[] {"Let's make\na deal!", "Everything is\nnegotiable."},
		new string[] {"Class is\nin session!", "Pay\nattention!"}
	};

	public static string ArvoKohteliaisuus () {
		return Arvo(kohteliaisuudet);
	}

	public static string ArvoPyynto () {
		return Arvo(pyynnot);
	}

	public static string ArvoPositKommentti () {
		return Arvo(positKommentit);
	}

	public static string ArvoNegatKommentti () {
		return Arvo(negatKommentit);
	}

	public static string ArvoNimi () {
		return Arvo(nimet);
	}

	public static string ArvoNimiN () {
		return Arvo(nimetN);
	}

	/// <summary>
	/// An ammatti outside 0..12 throws IndexOutOfRangeException. Either of the two lines in that
	/// row may come back.
	/// </summary>
	public static string ArvoTyontekijanKommentti (int ammatti) {
		return Arvo(ammattiKommentit[ammatti]);
	}

	/// <summary>
	/// Random.Range with int arguments leaves out the upper bound, so the index runs 0..Length-1.
	/// For a list of five, it is 0..4. An empty list would give index 0 and throw.
	/// </summary>
	static string Arvo (string[] lista) {
		return lista[Random.Range(0, lista.Length)];
	}
}

/*
 * Gives names to four trade numbers; the numbers between them have none.
 */
using System;

[Serializable]
public enum ammnimet
{
	Postin_kantaja = 1,
	Varainhoitaja = 8,
	Neuvottelija = 11,
	Opettaja = 12,
}

/*
 * Serializable enum of four values: odottaa 0, liikkuu 1, painettu 2, valmis 3.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public enum puTilat
{
    odottaa = 0,
    liikkuu = 1,
    painettu = 2,
    valmis = 3,
}

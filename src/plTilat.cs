/*
 * Serializable enum of five values 0 to 4: idle, two liikkuu, two odottaa.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public enum plTilat
{
    idle = 0,
    liikkuu1 = 1,
    liikkuu2 = 2,
    odottaa1 = 3,
    odottaa2 = 4,
}

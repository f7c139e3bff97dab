/*
 * Serializable enum with three values: eiAnim 0, tummennus 1, tummennus2 2.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public enum animTilat
{
    eiAnim = 0,
    tummennus = 1,
    tummennus2 = 2,
}

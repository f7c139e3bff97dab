/*
 * Serializable enum: eiAanta 0, then aaniMouseDown 1 and aaniMouseUp 2.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public enum aaniTilat
{
    eiAanta = 0,
    aaniMouseDown = 1,
    aaniMouseUp = 2,
}

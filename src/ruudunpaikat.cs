/*
 * Serializable enum of seven screen positions: three top, three bottom, then center 6.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public enum ruudunpaikat
{
    topLeft = 0,
    topRight = 1,
    topCenter = 2,
    bottomLeft = 3,
    bottomRight = 4,
    bottomCenter = 5,
    center = 6,
}

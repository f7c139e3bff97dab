/*
 * Serializable enum with three values: odottaa 0, putoaa 1, pudonnut 2.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public enum seTilat
{
    odottaa = 0,
    putoaa = 1,
    pudonnut = 2,
}

/*
 * Internal serializable enum reversing Tyypit2's order: teksti 0, sprite 1.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
internal enum Tyypit3
{
    teksti = 0,
    sprite = 1,
}

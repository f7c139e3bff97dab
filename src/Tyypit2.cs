/*
 * Internal serializable enum with two values: sprite 0, teksti 1.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
internal enum Tyypit2
{
    sprite = 0,
    teksti = 1,
}

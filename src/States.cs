/*
 * Serializable enum with three values: idle 0, kavely 1, hyppy 2.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public enum States
{
    idle = 0,
    kavely = 1,
    hyppy = 2,
}

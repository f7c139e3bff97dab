/*
 * Serializable enum of four values from tyhja at 0 to fadeInOut at 3.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public enum AlkuAnimaatiot
{
    tyhja = 0,
    fade = 1,
    fadeIn = 2,
    fadeInOut = 3,
}

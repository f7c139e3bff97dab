/*
 * Serializable enum of thirteen occupations numbered 1 to 13; no member is 0, so a default ammatit
 * value has no name.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public enum ammatit
{
    ConstructionWorker = 1,
    Electrician = 2,
    FactoryWorker = 3,
    Technician = 4,
    Postman = 5,
    Artist = 6,
    Scientist = 7,
    Novelist = 8,
    Journalist = 9,
    Salesman = 10,
    Professor = 11,
    ComputerEngineer = 12,
    Businessman = 13,
}

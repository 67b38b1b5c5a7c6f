/*
 * Three trap kinds: EmpTrap 0, SpectralProjector 1, GasCanister 2.
 */
using System;

[Serializable]
public enum TrapType
{
    EmpTrap,
    SpectralProjector,
    GasCanister
}

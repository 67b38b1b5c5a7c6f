/*
 * Three scanner kinds: Emf 0, Parabolic 1, Thermal 2.
 */
using System;

[Serializable]
public enum ScannerType
{
    Emf,
    Parabolic,
    Thermal
}

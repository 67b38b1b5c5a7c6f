/*
 * Three clue tools: Emf 0, ParabolicMic 1, ThermalScanner 2.
 */
using System;

[Serializable]
public enum InvestigationClueType
{
    Emf,
    ParabolicMic,
    ThermalScanner
}

/*
 * Six clue families, numbered 0 (Blood) to 5 (Symbol).
 */
using System;

[Serializable]
public enum ClueFamilyType
{
    Blood,
    Ectoplasm,
    EVP,
    Pathology,
    Structural,
    Symbol
}

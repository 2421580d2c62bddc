/*
 * Explicit values 0 to 2 keep the stored integers stable if members are reordered.
 */
using UnityEngine;

[System.Serializable]
public enum TipoRandomizacao
{
    UmSomente = 0,
    TodaListaSemRepetir = 1,
    TodaListaRepetindoIgualAoNumeroElementos = 2

}

/*
 * Lists schooling years with fixed integer codes. The codes are not the year numbers: the tenth
 * year is 14. The values 3 and 4 are skipped.
 */
namespace AlvaBex.CentralMatriculas
{
    public enum AnoDeEscolaridades
    {
        Prescolar = 1,
        Ciclo_Prescolaridade = 2,
        Ciclo_1_AnoLetivo = 5,
        Ciclo_1_2Ano = 6,
        Ciclo_1_3Ano = 7,
        Ciclo_2_4Ano = 8,
        Ciclo_2_5Ano = 9,
        Ciclo_2_6Ano = 10,
        Ciclo_3_7Ano = 11,
        Ciclo_3_8Ano = 12,
        Ciclo_3_9Ano = 13,
        SecundarioNivel_10 = 14,
        SecundarioNivel_11 = 15,
        SecundarioNivel_12 = 16
    }
}

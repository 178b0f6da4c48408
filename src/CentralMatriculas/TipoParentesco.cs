/*
 * Lists kinship types with consecutive integer codes from 1 to 11.
 */
namespace AlvaBex.CentralMatriculas
{
    public enum TipoParentesco
    {
        Pai = 1,
        Mae = 2,
        Avo = 3,
        AvoFeminino = 4,
        Tio = 5,
        Tia = 6,
        Irmao = 7,
        Irma = 8,
        ProprioInteressado = 9,
        Tutor = 10,
        Outro = 11
    }
}

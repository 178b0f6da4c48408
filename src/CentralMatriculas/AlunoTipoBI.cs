/*
 * Lists identity document types, each with a fixed integer code.
 */
namespace AlvaBex.CentralMatriculas
{
    public enum AlunoTipoBI
    {
        PassaporteECaberdeVerde = 1,
        CartaoPermanenciaCidadaoNaoComunitario = 3,
        CartaoDeCidadao = 5,
        Outro = 9
    }
}

/*
 * Three-valued status for an application: Não, Sim or Reclamado.
 */
namespace AlvaBex.CentralCandidaturas
{
    public enum SituacaoCandidatura
    {
        Não,
        Sim,
        Reclamado
    }
}

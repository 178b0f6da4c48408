/*
 * Declares an empty class with no members or behaviour.
 */
namespace AlvaBex.CentralMatriculas
{
    public class AlunosComparador
    {
    }
}
